/// <summary>
/// Fills in the game's objects from tunables: a tunable whose key names this injector's prefix
/// ($prefix:path...) is set on the object that its path leads to.
/// </summary>
public interface IVariableInjector
{
	string GetPrefix();
	void Inject(IValueProvider valueProvider, string key, params string[] path);
}
