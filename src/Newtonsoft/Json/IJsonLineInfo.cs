/*
 * Lets a reader report the line and position it has reached. HasLineInfo tells whether those
 * numbers are meaningful.
 */
namespace Newtonsoft.Json
{
    public interface IJsonLineInfo
    {
        bool HasLineInfo();

        int LineNumber { get; }

        int LinePosition { get; }
    }
}
