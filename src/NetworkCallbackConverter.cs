/*
 * Adapts a native network-connection callback to a managed delegate by fetching the connection
 * pointer for the callback id and wrapping it in a handle.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

internal class NetworkCallbackConverter : NimbleBridge_Callback
{
	internal NetworkConnectionCallback m_callback;
	
	internal NetworkCallbackConverter(NetworkConnectionCallback callback) 
	{
		m_callback = callback;
	}
	
	public void Callback(IntPtr id)
	{
		try 
		{
			if (m_callback != null)
			{
				IntPtr nativeConnectionHandle;
				NimbleUnity_NetworkConnectionCallback_getData(id, out nativeConnectionHandle);
				m_callback(new NimbleBridge_NetworkConnectionHandle(nativeConnectionHandle));
			}
		}
		finally
		{
			// Runs in finally, so completion is reported even when no delegate is set or it
			// throws.
			NimbleBridge_CallbackHelper.Get().NotifyCallbackComplete(id);	
		}
	}
	
	[DllImport ("NimblePlugin")]
	private static extern void NimbleUnity_NetworkConnectionCallback_getData(IntPtr callback, out IntPtr connectionHandle);
	
}
