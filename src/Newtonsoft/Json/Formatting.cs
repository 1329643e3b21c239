/*
 * Selects compact (None) or indented JSON output.
 */
namespace Newtonsoft.Json
{
    public enum Formatting
    {
        None,
        Indented
    }
}
