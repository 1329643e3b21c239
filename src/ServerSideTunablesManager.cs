/// <summary>
/// The game's server-side tunables, and the injectors that would set them on the game's objects, by
/// prefix, once online data came with $prefix keys; the tunables' stand-in has no online data, so
/// no injector is kept.
/// </summary>
public class ServerSideTunablesManager
{
	public static readonly ServerSideTunablesManager Instance = new ServerSideTunablesManager();

	// Where the tunables' values come from.
	readonly ISSTProvider provider = new SwrveSSTProvider();

	public void RegisterVariableInjector(IVariableInjector injector)
	{
	}

	public float GetFloatProperty(string key, float defaultValue)
	{
		return provider.GetFloatProperty(key, defaultValue);
	}

	public string GetStringProperty(string key, string defaultValue)
	{
		return provider.GetStringProperty(key, defaultValue);
	}

	public int GetIntProperty(string key, int defaultValue)
	{
		return provider.GetIntProperty(key, defaultValue);
	}
}
