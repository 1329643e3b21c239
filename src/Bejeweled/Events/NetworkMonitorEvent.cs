namespace Bejeweled.Events
{
	// Sent when the network's reachability changes.
	public class NetworkMonitorEvent
	{
	}
}
