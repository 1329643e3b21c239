// Stand-in for the Wwise Unity integration's callback types (audio middleware): the callback kinds
// the game asks for, the callback delegate and the information it carries.
using System;

[Flags]
public enum AkCallbackType
{
	AK_EndOfEvent = 0x1,
	AK_MusicSyncBeat = 0x100,
	AK_MusicSyncBar = 0x200,
	AK_MusicSyncGrid = 0x1000,
	AK_MusicSyncUserCue = 0x2000,
	AK_MusicSyncAll = 0xff00
}

public static class AkCallbackManager
{
	public delegate void EventCallback(object in_cookie, AkCallbackType in_type, object in_info);

	public class AkEventCallbackInfo
	{
		public uint eventID;
	}

	public class AkMusicSyncCallbackInfo : AkEventCallbackInfo
	{
		public string pszUserCueName;
		public float fBarDuration;
		public float fBeatDuration;
		public float fGridDuration;
	}
}
