/*
 * Wraps an XML declaration node. Its version is read-only, while its encoding and standalone
 * values can be set.
 */
namespace Newtonsoft.Json.Converters
{
    internal interface IXmlDeclaration : IXmlNode
    {
        string Version { get; }
        string Encoding { get; set; }
        string Standalone { get; set; }
    }
}
