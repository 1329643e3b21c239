namespace Bejeweled
{
	// The running game's services, as App.Instance hands them on.
	public interface IApplication
	{
		IEventManager EventManager { get; }
		bool IsInitialized { get; }
	}
}
