/*
 * Contract for objects that receive a native callback identified by a pointer.
 */
using System;

internal interface NimbleBridge_Callback
{
	void Callback(IntPtr id);
}
