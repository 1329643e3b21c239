/*
 * Decides whether null values are included in JSON or skipped.
 */
namespace Newtonsoft.Json
{
    public enum NullValueHandling
    {
        Include,
        Ignore
    }
}
