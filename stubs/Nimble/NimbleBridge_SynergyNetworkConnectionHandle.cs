// Stand-in for the Nimble SDK's Unity bridge: a Synergy connection of the native side, by its pointer.
using System;

public class NimbleBridge_SynergyNetworkConnectionHandle
{
	private readonly IntPtr Handle;

	public NimbleBridge_SynergyNetworkConnectionHandle(IntPtr handle)
	{
		Handle = handle;
	}
}
