/*
 * Adapts a native Synergy connection callback to a managed delegate by fetching the connection
 * pointer for the callback id and wrapping it in a Synergy handle.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

internal class SynergyNetworkCallbackConverter : NimbleBridge_Callback
{
	internal SynergyNetworkConnectionCallback m_callback;
	
	internal SynergyNetworkCallbackConverter(SynergyNetworkConnectionCallback callback) 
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
				NimbleUnity_SynergyNetworkConnectionCallback_getData(id, out nativeConnectionHandle);
				m_callback(new NimbleBridge_SynergyNetworkConnectionHandle(nativeConnectionHandle));
			}
		}
		finally
		{
			// Reports completion even when no delegate is set or it throws.
			NimbleBridge_CallbackHelper.Get().NotifyCallbackComplete(id);	
		}
	}
	
	[DllImport ("NimblePlugin")]
	private static extern void NimbleUnity_SynergyNetworkConnectionCallback_getData(IntPtr callback, out IntPtr connectionHandle);
	
}
