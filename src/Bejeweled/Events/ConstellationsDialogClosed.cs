namespace Bejeweled.Events
{
	// Sent when the constellations dialog has closed.
	public class ConstellationsDialogClosed
	{
	}
}
