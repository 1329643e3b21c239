namespace Bejeweled.Events
{
	// Sent when the constellations tab of the HUD begins to open.
	public class ConstellationsDialogOpening
	{
	}
}
