// Stand-in for Unity's SceneManager and Scene (UnityEngine.SceneManagement): a load
// asked for happens at the start of the next frame: the old scene's objects are destroyed (those
// kept by DontDestroyOnLoad stay), the host creates what the new scene holds (Engine.SceneLoading),
// then OnLevelWasLoaded follows, with no build index (-1). Scene files are not read: there are none
// here, nor build settings.
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		private readonly string m_Name;
		internal Scene(string name) { m_Name = name; }
		public string name { get { return m_Name ?? ""; } }
	}

	public static class SceneManager
	{
		private static readonly List<string> s_Pending = new List<string>();
		private static string s_Active;

		// Before any load: no name.
		public static Scene GetActiveScene()
		{
			return new Scene(s_Active);
		}

		public static void LoadScene(string sceneName)
		{
			s_Pending.Add(sceneName);
		}

		internal static void LoadPending()
		{
			while (s_Pending.Count > 0) {
				string name = s_Pending[0];
				s_Pending.RemoveAt(0);
				foreach (GameObject go in Engine.GameObjects())
					if (go.transform.parent == null && !go.m_DontDestroyOnLoad && !go.m_IsAsset) go.DestroyNow();
				s_Active = name;
				Engine.RaiseSceneLoading(name);
				foreach (Behaviour b in Engine.Behaviours())
					if (!b.m_Destroyed && b.m_Awoken) Messages.Call(b, "OnLevelWasLoaded", -1);
			}
		}

		internal static void Reset()
		{
			s_Pending.Clear();
			s_Active = null;
		}
	}
}
