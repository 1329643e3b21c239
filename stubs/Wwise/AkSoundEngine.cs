// Stand-in for the Wwise Unity integration's AkSoundEngine (audio middleware): nothing plays. Events
// are accepted and each post gets a playing ID; an event ends at once, and when the caller asked for
// AK_EndOfEvent its callback comes on the next frame, from the main thread as Wwise delivers them.
// Music sync callbacks (bar, beat, cue, grid) never come: no music plays. Banks get IDs; RTPC values
// are kept, states and switches are not.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

public enum AkRTPCValueType
{
	AkRTPCValue_GameObject,
	AkRTPCValue_Global
}

public class AkAuxSendArray
{
	public uint m_Count;

	public AkAuxSendArray(uint capacity) { }

	public void Add(uint auxBusID, float value) { m_Count++; }
}

public static class AkSoundEngine
{
	public const int AK_DEFAULT_POOL_ID = -1;

	private static uint s_LastID;
	private static readonly Dictionary<string, uint> s_EventIDs = new Dictionary<string, uint>();
	private static readonly Dictionary<string, float> s_RTPCs = new Dictionary<string, float>();

	public static bool IsInitialized() { return true; }

	public static void RegisterGameObj(GameObject gameObject) { }

	public static uint PostEvent(string eventName, GameObject gameObject)
	{
		return PostEvent(eventName, gameObject, 0, null, null);
	}

	public static uint PostEvent(string eventName, GameObject gameObject, uint flags, AkCallbackManager.EventCallback callback, object cookie)
	{
		uint eventID;
		if (!s_EventIDs.TryGetValue(eventName, out eventID)) {
			eventID = s_EventIDs[eventName] = ++s_LastID;
		}
		return PostEvent(eventID, gameObject, flags, callback, cookie);
	}

	public static uint PostEvent(uint eventID, GameObject gameObject)
	{
		return PostEvent(eventID, gameObject, 0, null, null);
	}

	public static uint PostEvent(uint eventID, GameObject gameObject, uint flags, AkCallbackManager.EventCallback callback, object cookie)
	{
		if (callback != null && (flags & (uint)AkCallbackType.AK_EndOfEvent) != 0) {
			var info = new AkCallbackManager.AkEventCallbackInfo { eventID = eventID };
			Engine.Post(() => callback(cookie, AkCallbackType.AK_EndOfEvent, info));
		}
		return ++s_LastID;
	}

	private static string Key(object key, GameObject gameObject)
	{
		return key + "@" + (gameObject == null ? "" : gameObject.GetInstanceID().ToString());
	}

	public static void SetRTPCValue(uint rtpcID, float value, GameObject gameObject) { s_RTPCs[Key(rtpcID, gameObject)] = value; }

	public static void SetRTPCValue(string rtpcName, float value, GameObject gameObject) { s_RTPCs[Key(rtpcName, gameObject)] = value; }

	public static void GetRTPCValue(uint rtpcID, GameObject gameObject, out float value, ref int valueType)
	{
		s_RTPCs.TryGetValue(Key(rtpcID, gameObject), out value);
	}

	public static void SetState(string stateGroup, string state) { }

	public static void SetSwitch(string switchGroup, string switchState, GameObject gameObject) { }

	public static void SetGameObjectAuxSendValues(GameObject gameObject, AkAuxSendArray sends, uint count) { }

	public static void Suspend() { }

	public static void WakeupFromSuspend() { }

	public static void LoadBank(string bankName, int memoryPoolID, out uint bankID) { bankID = ++s_LastID; }

	public static void LoadBank(IntPtr inMemoryBank, uint size, out uint bankID) { bankID = ++s_LastID; }

	public static void LoadAndDecodeBank(string bankName, bool saveDecodedBank, out uint bankID) { bankID = ++s_LastID; }

	public static void UnloadBank(uint bankID, IntPtr inMemoryBank) { }

	public static void SetVolumeThreshold(float threshold) { }
}
