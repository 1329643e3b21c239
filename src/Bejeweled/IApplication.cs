namespace Bejeweled
{
	// The running game's services, as App.Instance hands them on.
	public interface IApplication
	{
		IEventManager EventManager { get; }
		IPlugIns PlugIns { get; }
		bool IsInitialized { get; }
	}
}
