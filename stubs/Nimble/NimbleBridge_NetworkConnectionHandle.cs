// Stand-in for the Nimble SDK's Unity bridge: a network connection of the native side, by its pointer.
using System;

public class NimbleBridge_NetworkConnectionHandle
{
	private readonly IntPtr Handle;

	public NimbleBridge_NetworkConnectionHandle(IntPtr handle)
	{
		Handle = handle;
	}
}
