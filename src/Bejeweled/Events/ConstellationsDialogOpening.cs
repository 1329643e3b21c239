namespace Bejeweled.Events
{
	// Sent when the constellations dialog opens.
	public class ConstellationsDialogOpening
	{
	}
}
