// Stand-in for Unity's SceneManager, Scene and LoadSceneMode (UnityEngine.SceneManagement): a load
// asked for happens at the start of the next frame: the old scene's objects are destroyed (those
// kept by DontDestroyOnLoad stay), the host creates what the new scene holds (Engine.SceneLoading),
// then sceneLoaded and OnLevelWasLoaded follow. Scene files are not read: there are none here.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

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

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		// Before any load: the first build scene, the one the player starts with.
		public static Scene GetActiveScene()
		{
			return new Scene(s_Active ?? (Engine.BuildScenes.Count > 0 ? Engine.BuildScenes[0] : ""));
		}

		public static void LoadScene(string sceneName)
		{
			if (Engine.BuildScenes.Count > 0 && !Engine.BuildScenes.Contains(sceneName))
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
			else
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
				try {
					if (sceneLoaded != null) sceneLoaded(new Scene(name), LoadSceneMode.Single);
				} catch (System.Exception e) {
					Debug.LogException(e);
				}
				int index = Engine.BuildScenes.IndexOf(name);
				foreach (Behaviour b in Engine.Behaviours())
					if (!b.m_Destroyed && b.m_Awoken) Messages.Call(b, "OnLevelWasLoaded", index);
			}
		}

		internal static void Reset()
		{
			s_Pending.Clear();
			s_Active = null;
			sceneLoaded = null;
		}
	}
}
