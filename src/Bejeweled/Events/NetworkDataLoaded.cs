namespace Bejeweled.Events
{
	// Sent when the player's data has been loaded from the network.
	public class NetworkDataLoaded
	{
	}
}
