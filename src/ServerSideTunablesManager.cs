using System.Collections.Generic;

/// <summary>
/// The game's server-side tunables, and the injectors that set them on the game's objects, by prefix.
/// </summary>
public class ServerSideTunablesManager
{
	public static readonly ServerSideTunablesManager Instance = new ServerSideTunablesManager();

	readonly Dictionary<string, IVariableInjector> injectors = new Dictionary<string, IVariableInjector>();

	// Where the tunables' values come from.
	readonly ISSTProvider provider = new SwrveSSTProvider();

	public void RegisterVariableInjector(IVariableInjector injector)
	{
		injectors[injector.GetPrefix()] = injector;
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
