// Stand-in for the Nimble SDK's Unity bridge: its network component. Its status is this machine's:
// OK while a network is up.
public class NimbleBridge_Network
{
	public enum NimbleBridge_Network_Status
	{
		STATUS_NONE,
		STATUS_OK
	}

	private static readonly NimbleBridge_Network Component = new NimbleBridge_Network();

	public static NimbleBridge_Network GetComponent()
	{
		return Component;
	}

	public NimbleBridge_Network_Status GetNetworkStatus()
	{
		return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? NimbleBridge_Network_Status.STATUS_OK : NimbleBridge_Network_Status.STATUS_NONE;
	}
}
