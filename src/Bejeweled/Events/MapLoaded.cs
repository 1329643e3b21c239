namespace Bejeweled.Events
{
	// Sent when the saga map has started.
	public class MapLoaded
	{
	}
}
