// Stand-in for Unity's coroutines, yield instructions and Invoke (UnityEngine): IEnumerators stepped
// by the frame loop, waiting on null (a frame), WaitForSeconds (scaled time), WaitForEndOfFrame,
// WaitUntil, nested enumerators and other Coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	// No physics runs here: the next frame.
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		private readonly Func<bool> m_Predicate;
		public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return !m_Predicate(); } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		private enum Wait { Frame, Seconds, EndOfFrame, Other }

		private static readonly List<Coroutine> s_All = new List<Coroutine>();
		private readonly Behaviour m_Owner;
		private readonly IEnumerator m_Routine;
		private readonly string m_Method;
		private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		private Wait m_Wait;
		private double m_Until;
		private int m_Frame;
		private Coroutine m_On;
		internal bool m_Done;

		private Coroutine(Behaviour owner, IEnumerator routine, string method)
		{
			m_Owner = owner;
			m_Routine = routine;
			m_Method = method;
			m_Stack.Push(routine);
		}

		// Runs the routine up to its first yield, then leaves it to the frame loop.
		internal static Coroutine Start(Behaviour owner, IEnumerator routine, string method)
		{
			var c = new Coroutine(owner, routine, method);
			s_All.Add(c);
			c.Advance();
			return c;
		}

		internal void Stop() { m_Done = true; }

		// Stops the owner's coroutines: all (match null), one routine (an IEnumerator), or those
		// started by method name (a string).
		internal static void StopAll(Behaviour owner, object match)
		{
			foreach (Coroutine c in s_All)
				if (ReferenceEquals(c.m_Owner, owner) && (match == null || ReferenceEquals(match, c.m_Routine) || (match is string && (string)match == c.m_Method)))
					c.m_Done = true;
		}

		internal static void Clear() { s_All.Clear(); }

		// The frame loop's two resume points: after Update, and at the end of the frame.
		internal static void RunDue(bool endOfFrame)
		{
			foreach (Coroutine c in s_All.ToArray()) {
				if (c.m_Done) continue;
				// A destroyed owner ends its coroutines here, as in Unity, but deactivating the
				// owner's GameObject does not; Unity stops all of a MonoBehaviour's coroutines
				// when its GameObject is deactivated.
				if (Object.IsNull(c.m_Owner)) { c.m_Done = true; continue; }
				if (c.Due(endOfFrame)) c.Advance();
			}
			s_All.RemoveAll(c => c.m_Done);
		}

		private bool Due(bool endOfFrame)
		{
			switch (m_Wait) {
				case Wait.EndOfFrame: return endOfFrame;
				case Wait.Frame: return !endOfFrame && Time.frameCount > m_Frame;
				case Wait.Seconds: return !endOfFrame && Time.frameCount > m_Frame && Time.Reached(m_Until);
				default: return m_On.m_Done;
			}
		}

		private void Advance()
		{
			while (!m_Done) {
				if (m_Stack.Count == 0) { m_Done = true; return; }
				IEnumerator top = m_Stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					Debug.LogException(e);
					m_Done = true;
					return;
				}
				if (m_Done) return;
				if (!more) { m_Stack.Pop(); continue; }
				object yielded = top.Current;
				m_Frame = Time.frameCount;
				m_On = null;
				m_Wait = Wait.Frame;
				var seconds = yielded as WaitForSeconds;
				var co = yielded as Coroutine;
				var nested = yielded as IEnumerator;
				if (seconds != null) {
					m_Wait = Wait.Seconds;
					m_Until = Time.Now + seconds.m_Seconds;
				} else if (yielded is WaitForEndOfFrame) {
					m_Wait = Wait.EndOfFrame;
				} else if (co != null) {
					if (co.m_Done) continue;
					m_Wait = Wait.Other;
					m_On = co;
				} else if (nested != null) {
					m_Stack.Push(nested);
					continue;
				}
				return;
			}
		}
	}

	// Invoke and InvokeRepeating: a method called by name once its (scaled) time has come.
	internal sealed class Invocation
	{
		private static readonly List<Invocation> s_All = new List<Invocation>();
		private Behaviour m_Owner;
		private string m_Name;
		private double m_Due;
		private float m_Rate;
		private bool m_Cancelled;

		internal static void Add(MonoBehaviour owner, string name, float time, float rate)
		{
			if (Messages.Find(owner.GetType(), name, null, false) == null) {
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called.");
				return;
			}
			s_All.Add(new Invocation { m_Owner = owner, m_Name = name, m_Due = Time.Now + time, m_Rate = rate });
		}

		internal static void Cancel(Behaviour owner)
		{
			foreach (Invocation i in s_All)
				if (ReferenceEquals(i.m_Owner, owner)) i.m_Cancelled = true;
		}

		internal static void Clear() { s_All.Clear(); }

		internal static void RunDue()
		{
			foreach (Invocation i in s_All.ToArray()) {
				while (!i.m_Cancelled && Time.Reached(i.m_Due)) {
					if (Object.IsNull(i.m_Owner)) { i.m_Cancelled = true; break; }
					// A rate of zero or less calls the method once and then drops it, as Invoke
					// does; Unity does not accept such a small repeat rate in InvokeRepeating.
					if (i.m_Rate > 0f) i.m_Due += i.m_Rate; else i.m_Cancelled = true;
					Messages.Call(i.m_Owner, i.m_Name);
				}
			}
			s_All.RemoveAll(i => i.m_Cancelled);
		}
	}
}
