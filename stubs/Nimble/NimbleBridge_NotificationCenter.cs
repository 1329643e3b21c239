// Stand-in for the Nimble SDK's Unity bridge: the notifications the SDK sends by name, delivered to
// the listeners registered for that name on the next frame (as the native side's would come).
using System.Collections.Generic;
using UnityEngine.StandIn;

public static class NimbleBridge_NotificationCenter
{
	private static readonly Dictionary<string, List<NimbleBridge_NotificationListener>> Listeners = new Dictionary<string, List<NimbleBridge_NotificationListener>>();

	public static void RegisterListener(string name, NimbleBridge_NotificationListener listener)
	{
		if (!Listeners.ContainsKey(name)) Listeners[name] = new List<NimbleBridge_NotificationListener>();
		Listeners[name].Add(listener);
	}

	public static void UnregisterListener(NimbleBridge_NotificationListener listener)
	{
		foreach (List<NimbleBridge_NotificationListener> list in Listeners.Values) list.Remove(listener);
	}

	internal static void Post(string name, Dictionary<string, object> userData)
	{
		Engine.Post(() => {
			List<NimbleBridge_NotificationListener> list;
			if (!Listeners.TryGetValue(name, out list)) return;
			foreach (NimbleBridge_NotificationListener listener in list.ToArray()) listener.Callback(name, userData, listener);
		});
	}
}
