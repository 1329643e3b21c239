namespace Bejeweled.Events
{
	// Sent when the player's stars have filled a constellation.
	public class ConstellationComplete
	{
	}
}
