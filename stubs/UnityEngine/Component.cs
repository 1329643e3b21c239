// Stand-in for Unity's Component, Behaviour and MonoBehaviour (UnityEngine): the component side of
// the scene graph, the script lifecycle called by name through reflection like Unity (Awake, OnEnable,
// Start, Update, LateUpdate, OnDisable, OnDestroy...), coroutines, Invoke and SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		/// <summary>
		/// Any string is stored here through the GameObject, unlike Unity, which rejects a tag that
		/// is not defined in the project's tag list.
		/// </summary>
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
		public bool CompareTag(string tag) { return m_GameObject.CompareTag(tag); }
		internal override string GetName() { return m_GameObject != null ? m_GameObject.name : base.GetName(); }
		internal override void SetName(string value) { if (m_GameObject != null) m_GameObject.name = value; else base.SetName(value); }

		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
		public T[] GetComponentsInParent<T>() { return m_GameObject.GetComponentsInParent<T>(); }
		public T[] GetComponentsInParent<T>(bool includeInactive) { return m_GameObject.GetComponentsInParent<T>(includeInactive); }

		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }

		// Brings the lifecycle calls up to date with the active/enabled state (Behaviour does the work).
		internal virtual void Sync() { }
		internal virtual void BeginDestroy() { }
		internal virtual void EndDestroy() { m_Destroyed = true; }

		internal void DestroyComponent()
		{
			BeginDestroy();
			EndDestroy();
		}

		internal override void DestroyNow()
		{
			if (m_Destroyed) return;
			DestroyComponent();
			m_GameObject.Detach(this);
		}
	}

	public class Behaviour : Component
	{
		[SerializeField] private bool m_Enabled = true;
		internal bool m_Awoken, m_OnEnableCalled, m_Started, m_BeingDestroyed;

		public bool enabled
		{
			get { return m_Enabled; }
			set { if (m_Enabled != value) { m_Enabled = value; Sync(); } }
		}
		public bool isActiveAndEnabled { get { return m_OnEnableCalled; } }

		internal override void Sync()
		{
			if (m_Destroyed) return;
			if (!m_Awoken && !m_BeingDestroyed && gameObject.activeInHierarchy) {
				m_Awoken = true;
				Messages.Call(this, "Awake");
			}
			bool want = m_Enabled && m_Awoken && !m_BeingDestroyed && !m_Destroyed && gameObject.activeInHierarchy;
			if (want && !m_OnEnableCalled) {
				m_OnEnableCalled = true;
				Messages.Call(this, "OnEnable");
			} else if (!want && m_OnEnableCalled) {
				m_OnEnableCalled = false;
				Messages.Call(this, "OnDisable");
			}
			if (!gameObject.activeInHierarchy) Coroutine.StopAll(this, null);
		}

		internal override void BeginDestroy()
		{
			if (m_BeingDestroyed) return;
			m_BeingDestroyed = true;
			Sync();
			if (m_Awoken) Messages.Call(this, "OnDestroy");
		}

		internal override void EndDestroy()
		{
			base.EndDestroy();
			Coroutine.StopAll(this, null);
			Invocation.Cancel(this);
			Engine.Unregister(this);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, value, value != null);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Begin((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }), methodName);
		}

		private Coroutine Begin(IEnumerator routine, string methodName)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			return Coroutine.Start(this, routine, methodName);
		}

		public void StopCoroutine(IEnumerator routine) { if (routine != null) Coroutine.StopAll(this, routine); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
		public void StopCoroutine(string methodName) { if (methodName != null) Coroutine.StopAll(this, methodName); }
		public void StopAllCoroutines() { Coroutine.StopAll(this, null); }

		public void Invoke(string methodName, float time) { Invocation.Add(this, methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			if (repeatRate <= 0.00001f) throw new UnityException("Invoke repeat rate has to be larger than 0.00001F)");
			Invocation.Add(this, methodName, time, repeatRate);
		}
	}

	public class UnityException : Exception
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
	}

	// Methods called by name, as Unity's messages are: found on the type or a base type, public or not.
	internal static class Messages
	{
		private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> s_Cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();

		private static MethodInfo[] Candidates(Type type, string name)
		{
			var key = new KeyValuePair<Type, string>(type, name);
			MethodInfo[] found;
			lock (s_Cache) {
				if (s_Cache.TryGetValue(key, out found)) return found;
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(All))
						if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters) list.Add(m);
				s_Cache[key] = found = list.ToArray();
			}
			return found;
		}

		// The method a message of this name (and argument, if any) reaches on the type, or null.
		internal static MethodInfo Find(Type type, string name, object arg, bool hasArg)
		{
			MethodInfo parameterless = null;
			foreach (MethodInfo m in Candidates(type, name)) {
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) { if (!hasArg) return m; if (parameterless == null) parameterless = m; continue; }
				Type p = ps[0].ParameterType;
				if (hasArg && (arg == null ? !p.IsValueType : p.IsInstanceOfType(arg))) return m;
			}
			return parameterless;
		}

		internal static object Call(object target, string name) { return Call(target, Find(target.GetType(), name, null, false), null); }
		internal static object Call(object target, string name, object arg) { return Call(target, Find(target.GetType(), name, arg, true), arg); }

		internal static object Call(object target, MethodInfo m, object arg)
		{
			if (m == null) return null;
			try {
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}

		internal static void Send(GameObject go, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			if (go.activeInHierarchy) {
				foreach (Component c in go.ComponentList().ToArray()) {
					if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
					MethodInfo m = Find(c.GetType(), name, value, value != null);
					if (m == null) continue;
					received = true;
					Call(c, m, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}
	}
}
