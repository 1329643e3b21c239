// Stand-in only: no Unity counterpart. The frame loop that the Unity player runs, offered to the host
// (player/Program.cs) and the tests: settings the player would have (data paths, frame step,
// platform), the registry of live objects, one frame (Step), a run until Application.Quit (Run), a
// fresh world (Reset), and a thread-safe queue of actions run on the main thread (Post).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine.StandIn
{
	public static class Engine
	{
		public static string PersistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "unity-standin", "persistent");
		public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static string StreamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		// The fixed length of a frame in unscaled seconds.
		public static float FrameTime { get; set; } = 1f / 30f;
		// When set, Run keeps frames to FrameTime of wall-clock time instead of running flat out.
		public static bool Paced { get; set; }
		public static RuntimePlatform Platform { get; set; } = RuntimePlatform.LinuxPlayer;
		// Raised by a scene load once the old scene's objects are gone: the host
		// creates what the named scene holds.
		public static event Action<string> SceneLoading;
		public static bool IsQuitting { get; internal set; }

		private static readonly List<GameObject> s_GameObjects = new List<GameObject>();
		private static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();
		private static readonly List<ScriptableObject> s_Scriptables = new List<ScriptableObject>();
		private static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
		private static readonly ConcurrentQueue<Action> s_Posted = new ConcurrentQueue<Action>();
		private static bool s_InStep;

		public static void Post(Action action) { s_Posted.Enqueue(action); }

		// One frame: posted actions, time, a pending scene load, Start, Update, Invoke and coroutines,
		// LateUpdate, end-of-frame coroutines, then the destroys that have come due.
		public static void Step()
		{
			if (s_InStep) throw new InvalidOperationException("Engine.Step called from inside a frame");
			s_InStep = true;
			try {
				Action action;
				while (s_Posted.TryDequeue(out action)) {
					try { action(); } catch (Exception e) { Debug.LogException(e); }
				}
				Time.Advance(FrameTime);
				SceneManager.LoadPending();
				RunStarts();
				foreach (Behaviour b in Behaviours())
					if (b.m_Started && b.m_OnEnableCalled && !b.m_Destroyed) Messages.Call(b, "Update");
				Invocation.RunDue();
				Coroutine.RunDue(false);
				foreach (Behaviour b in Behaviours())
					if (b.m_Started && b.m_OnEnableCalled && !b.m_Destroyed) Messages.Call(b, "LateUpdate");
				Coroutine.RunDue(true);
				DestroyDue();
			} finally {
				s_InStep = false;
			}
		}

		private static void RunStarts()
		{
			bool any = true;
			while (any) {
				any = false;
				foreach (Behaviour b in Behaviours()) {
					if (b.m_Started || !b.m_OnEnableCalled || b.m_Destroyed) continue;
					any = true;
					b.m_Started = true;
					var routine = Messages.Call(b, "Start") as System.Collections.IEnumerator;
					var mb = b as MonoBehaviour;
					if (routine != null && mb != null) mb.StartCoroutine(routine);
				}
			}
		}

		private static void DestroyDue()
		{
			while (true) {
				var due = s_Destroys.FindAll(d => Time.Reached(d.Value));
				if (due.Count == 0) return;
				s_Destroys.RemoveAll(d => Time.Reached(d.Value));
				foreach (KeyValuePair<Object, double> d in due)
					if (d.Key) d.Key.DestroyNow();
			}
		}

		// Frames until Application.Quit (maxFrames <= 0) or maxFrames; the number of frames run.
		public static int Run(int maxFrames)
		{
			var clock = Stopwatch.StartNew();
			int frames = 0;
			while (maxFrames <= 0 || frames < maxFrames) {
				Step();
				frames++;
				if (IsQuitting) break;
				if (Paced) {
					int wait = (int)(frames * FrameTime * 1000f - clock.ElapsedMilliseconds);
					if (wait > 0) Thread.Sleep(wait);
				}
			}
			return frames;
		}

		// A fresh world: every object destroyed (with OnDisable/OnDestroy), time, scene, loaded
		// resources, prefabs, the PlayerPrefs cache (unsaved values dropped), the quit flag and the
		// SceneLoading handlers reset, and the random numbers start over, so a run repeats. The settings
		// above stay.
		public static void Reset()
		{
			foreach (GameObject go in GameObjects())
				if (go.transform.parent == null) go.DestroyNow();
			foreach (ScriptableObject so in ScriptableObjects()) so.DestroyNow();
			s_GameObjects.Clear();
			s_Behaviours.Clear();
			s_Scriptables.Clear();
			s_Destroys.Clear();
			Action ignored;
			while (s_Posted.TryDequeue(out ignored)) { }
			Coroutine.Clear();
			Invocation.Clear();
			Resources.Clear();
			PlayerPrefs.Forget();
			SceneManager.Reset();
			Time.Reset();
			Random.seed = 0;
			SceneLoading = null;
			IsQuitting = false;
		}

		internal static void RaiseSceneLoading(string name)
		{
			if (SceneLoading == null) return;
			try { SceneLoading(name); } catch (Exception e) { Debug.LogException(e); }
		}

		internal static void ScheduleDestroy(Object obj, double due) { s_Destroys.Add(new KeyValuePair<Object, double>(obj, due)); }

		internal static void Register(GameObject go) { s_GameObjects.Add(go); }
		internal static void Register(Behaviour b) { s_Behaviours.Add(b); }
		internal static void Register(ScriptableObject so) { s_Scriptables.Add(so); }
		internal static void Unregister(GameObject go) { s_GameObjects.Remove(go); }
		internal static void Unregister(Behaviour b) { s_Behaviours.Remove(b); }
		internal static void Unregister(ScriptableObject so) { s_Scriptables.Remove(so); }
		internal static GameObject[] GameObjects() { return s_GameObjects.ToArray(); }
		internal static Behaviour[] Behaviours() { return s_Behaviours.ToArray(); }
		internal static ScriptableObject[] ScriptableObjects() { return s_Scriptables.ToArray(); }
	}
}
