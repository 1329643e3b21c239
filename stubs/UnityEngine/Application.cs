// Stand-in for Unity's Application (UnityEngine): data paths and platform (set by the host through
// Engine), OpenURL (logged), and Quit, which sends OnApplicationQuit, saves PlayerPrefs and ends the
// stand-in's frame loop after the current frame.
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
		LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
	}

	public class Application
	{
		public static bool isPlaying { get { return true; } }
		public static RuntimePlatform platform { get { return Engine.Platform; } }

		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(Engine.PersistentDataPath);
				return Engine.PersistentDataPath;
			}
		}
		public static string streamingAssetsPath { get { return Engine.StreamingAssetsPath; } }

		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		public static void Quit()
		{
			if (Engine.IsQuitting) return;
			Engine.IsQuitting = true;
			foreach (Behaviour b in Engine.Behaviours())
				if (!b.m_Destroyed) Messages.Call(b, "OnApplicationQuit");
			PlayerPrefs.Save();
		}
	}
}
