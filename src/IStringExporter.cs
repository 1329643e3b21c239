/// <summary>
/// Marks content whose texts are exported for translation.
/// </summary>
public interface IStringExporter
{
}
