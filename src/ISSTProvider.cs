/// <summary>
/// A source of server-side tunables: its values, once its online data has come.
/// </summary>
public interface ISSTProvider : IValueProvider
{
    bool HasOnlineData();
    void OnDestroy();
}
