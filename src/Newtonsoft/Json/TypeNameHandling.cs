/*
 * Flags for when type names are written. All is 3, while Auto is a separate bit, 4, and is not
 * part of All.
 */
using System;

namespace Newtonsoft.Json
{
    [Flags]
    public enum TypeNameHandling
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = Objects | Arrays,
        Auto = 4
    }
}
