/*
 * Decides what the serializer does on a reference loop: throw, skip the looping member, or
 * serialize it anyway.
 */
namespace Newtonsoft.Json
{
    public enum ReferenceLoopHandling
    {
        Error,
        Ignore,
        Serialize
    }
}
