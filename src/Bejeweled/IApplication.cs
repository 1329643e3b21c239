namespace Bejeweled
{
	// The running game's services, as App.Instance hands them on.
	public interface IApplication
	{
		IEventManager EventManager { get; }
		IPlugIns PlugIns { get; }
		Platform.ILocalizer Localizer { get; }
		Platform.IPlatform Platform { get; }
		bool IsInitialized { get; }
	}
}
