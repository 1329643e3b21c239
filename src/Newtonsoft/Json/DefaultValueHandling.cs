/*
 * Flags for how Json.NET treats members that hold their default value. IgnoreAndPopulate is 3,
 * which is both bits set.
 */
using System;

namespace Newtonsoft.Json
{
    [Flags]
    public enum DefaultValueHandling
    {
        Include = 0,
        Ignore = 1,
        Populate = 2,
        IgnoreAndPopulate = Ignore | Populate
    }
}
