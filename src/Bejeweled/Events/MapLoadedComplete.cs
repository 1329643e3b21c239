namespace Bejeweled.Events
{
	// Sent when the saga map has set itself up.
	public class MapLoadedComplete
	{
	}
}
