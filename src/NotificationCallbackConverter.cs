/*
 * Turns a native notification callback into a managed call. It fetches the name and user-data
 * pointers for the callback id and reads them as strings. The user data is parsed as JSON into a
 * dictionary, and the name, the dictionary and the listener are passed to the delegate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using SimpleJSON;

internal class NotificationCallbackConverter : NimbleBridge_Callback
{
	private NotificationCallback m_callback;
	private NimbleBridge_NotificationListener m_listener;
	
	internal NotificationCallbackConverter(NotificationCallback callback, NimbleBridge_NotificationListener listener) 
	{
		m_callback = callback;
		m_listener = listener;
	}
	
	public void Callback(IntPtr id)
	{
		try {
			if (m_callback != null) 
			{
				IntPtr nativeName;
				IntPtr nativeUserData;
				NimbleUnity_NotificationCallback_getData(id, out nativeName, out nativeUserData);
				
				string name = string.Empty;
				string jsonString = string.Empty;
				
				// A null pointer leaves the empty-string default in place.
				if (nativeName != IntPtr.Zero)
					name = Marshal.PtrToStringAuto(nativeName);
				
				if (nativeUserData != IntPtr.Zero)
					jsonString = Marshal.PtrToStringAuto(nativeUserData);
					
				JSONNode userData = JSON.Parse(jsonString);
				// The cast needs a JSON object at the top level; any other node type throws,
				// though finally still reports completion.
				Dictionary<string, object> data = MarshalUtility.ConvertJsonToDictionary((JSONClass)userData);
			
				m_callback(name, data, m_listener);
			} 
		} 
		finally {
			NimbleBridge_CallbackHelper.Get().NotifyCallbackComplete(id);		
		}
	}
	
	[DllImport ("NimblePlugin")]
	private static extern void NimbleUnity_NotificationCallback_getData(IntPtr callback, out IntPtr name, out IntPtr userData);
}
