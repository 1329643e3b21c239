// Stand-in for the UnityThreadHelper asset (the global UnityThreadHelper and the namespace
// UnityThreading), as the automation server calls it: CreateThread runs an action on a real
// background thread with ThreadBase.CurrentThread set on it, and Dispatcher.Dispatch hands an action
// to the main thread (the engine stand-in's frame loop runs it, Engine.Post). The threads belong to a
// helper object that lives across scenes; when it goes (the game quits, or its world is reset) each
// thread is asked to stop (ShouldStop, which the thread's own loop checks) and is waited for.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.StandIn;

namespace UnityThreading
{
	public class ThreadBase
	{
		private const int StopWaitMilliseconds = 1000;

		[ThreadStatic]
		private static ThreadBase currentThread;

		private readonly Thread thread;
		private volatile bool shouldStop;

		internal ThreadBase(Action action)
		{
			thread = new Thread(() =>
			{
				currentThread = this;
				action();
			});
			thread.IsBackground = true;
			thread.Start();
		}

		// The helper thread the calling code runs on; null on any other thread.
		public static ThreadBase CurrentThread
		{
			get { return currentThread; }
		}

		public bool ShouldStop
		{
			get { return shouldStop; }
		}

		internal void Stop()
		{
			shouldStop = true;
			thread.Join(StopWaitMilliseconds);
		}
	}

	public class Dispatcher
	{
		public void Dispatch(Action action)
		{
			Engine.Post(action);
		}
	}
}

public class UnityThreadHelper : MonoBehaviour
{
	private static readonly UnityThreading.Dispatcher dispatcher = new UnityThreading.Dispatcher();
	private static UnityThreadHelper instance;

	private readonly List<UnityThreading.ThreadBase> threads = new List<UnityThreading.ThreadBase>();

	public static UnityThreading.Dispatcher Dispatcher
	{
		get { return dispatcher; }
	}

	// Called on the main thread.
	public static UnityThreading.ThreadBase CreateThread(Action action)
	{
		if (instance == null)
		{
			GameObject helperObject = new GameObject("[UnityThreadHelper]");
			DontDestroyOnLoad(helperObject);
			instance = helperObject.AddComponent<UnityThreadHelper>();
		}
		UnityThreading.ThreadBase thread = new UnityThreading.ThreadBase(action);
		instance.threads.Add(thread);
		return thread;
	}

	private void OnApplicationQuit()
	{
		StopThreads();
	}

	private void OnDestroy()
	{
		StopThreads();
	}

	private void StopThreads()
	{
		foreach (UnityThreading.ThreadBase thread in threads)
		{
			thread.Stop();
		}
		threads.Clear();
	}
}
