namespace Bejeweled.Events
{
	// Sent when the constellations tab of the HUD is open.
	public class ConstellationsDialogOpened
	{
	}
}
