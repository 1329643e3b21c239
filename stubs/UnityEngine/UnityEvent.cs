// Stand-in for Unity's UnityEvent and UnityAction (UnityEngine.Events): listeners added at run time,
// and the persistent calls set in the inspector (here: in a view, Resources.AssetReferences.cs), a
// target object and the name of its public method, called with the event's argument when it takes
// one. Invoke calls the persistent calls first, then the run-time listeners, in order.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	[Serializable]
	internal class PersistentCall
	{
		[SerializeField] internal Object m_Target;
		[SerializeField] internal string m_MethodName;
	}

	[Serializable]
	internal class PersistentCallGroup
	{
		[SerializeField] internal List<PersistentCall> m_Calls = new List<PersistentCall>();
	}

	[Serializable]
	public abstract class UnityEventBase
	{
		private readonly List<Delegate> m_Calls = new List<Delegate>();
		[SerializeField] private PersistentCallGroup m_PersistentCalls = new PersistentCallGroup();

		protected void Add(Delegate call) { if (call != null) m_Calls.Add(call); }
		protected void Remove(Delegate call) { m_Calls.Remove(call); }
		protected Delegate[] Calls() { return m_Calls.ToArray(); }

		protected void InvokePersistent(params object[] args)
		{
			foreach (PersistentCall call in m_PersistentCalls.m_Calls.ToArray()) {
				if (call.m_Target == null) continue;
				MethodInfo method = null;
				foreach (MethodInfo m in call.m_Target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
					if (m.Name == call.m_MethodName && (m.GetParameters().Length == 0 || m.GetParameters().Length == args.Length)
						&& (method == null || m.GetParameters().Length > 0))
						method = m;
				if (method == null) {
					Debug.LogError("Method " + call.m_MethodName + " not found on " + call.m_Target);
					continue;
				}
				try {
					method.Invoke(call.m_Target, method.GetParameters().Length == 0 ? null : args);
				} catch (TargetInvocationException e) {
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { Add(call); }
		public void RemoveListener(UnityAction call) { Remove(call); }
		public void Invoke()
		{
			InvokePersistent();
			foreach (Delegate d in Calls()) ((UnityAction)d)();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { Add(call); }
		public void RemoveListener(UnityAction<T0> call) { Remove(call); }
		public void Invoke(T0 arg0)
		{
			InvokePersistent(arg0);
			foreach (Delegate d in Calls()) ((UnityAction<T0>)d)(arg0);
		}
	}
}
