namespace Bejeweled
{
	// The running game's services, as App.Instance hands them on.
	public interface IApplication
	{
		IEventManager EventManager { get; }
		IPlugIns PlugIns { get; }
		Platform.ILocalizer Localizer { get; }
		Platform.IPlatform Platform { get; }
		IPlayer LocalPlayer { get; }
		Meta.ILuckModifier LuckModifier { get; }
		bool IsInitialized { get; }
	}
}
