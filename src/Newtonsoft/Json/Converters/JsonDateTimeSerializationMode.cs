/*
 * Decides how DateTime values are treated during conversion: as local, as UTC, as unspecified, or
 * keeping their original kind.
 */
namespace Newtonsoft.Json.Converters
{
    public enum JsonDateTimeSerializationMode
    {
        Local,
        Utc,
        Unspecified,
        RoundtripKind
    }
}
