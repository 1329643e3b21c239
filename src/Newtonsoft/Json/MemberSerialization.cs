/*
 * Decides whether members are serialized unless excluded (OptOut) or only when they are marked
 * (OptIn).
 */
namespace Newtonsoft.Json
{
    public enum MemberSerialization
    {
        OptOut,
        OptIn
    }
}
