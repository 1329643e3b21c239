/// <summary>
/// Typed values by key, each read with the default to give when the key has none.
/// </summary>
public interface IValueProvider
{
    bool HasKey(string key);
    string GetStringProperty(string key, string defaultValue);
    int GetIntProperty(string key, int defaultValue);
    bool GetBoolProperty(string key, bool defaultValue);
    float GetFloatProperty(string key, float defaultValue);
}
