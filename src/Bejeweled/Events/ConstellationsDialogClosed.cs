namespace Bejeweled.Events
{
	// Sent when the constellations tab of the HUD has closed.
	public class ConstellationsDialogClosed
	{
	}
}
