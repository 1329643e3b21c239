/*
 * Decides whether JSON members that have no matching target member are ignored or raise an error.
 */
namespace Newtonsoft.Json
{
    public enum MissingMemberHandling
    {
        Ignore,
        Error
    }
}
