// Stand-in for the Nimble SDK's Unity bridge: the helper the native side's callbacks report to once
// done. There is no native side here, so no callback is ever pending.
using System;

internal class NimbleBridge_CallbackHelper
{
	private static readonly NimbleBridge_CallbackHelper Instance = new NimbleBridge_CallbackHelper();

	public static NimbleBridge_CallbackHelper Get()
	{
		return Instance;
	}

	public void NotifyCallbackComplete(IntPtr id)
	{
	}
}
