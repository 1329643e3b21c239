// Stand-in for Unity's GameObject (UnityEngine): components, active state (with the Awake/OnEnable/
// OnDisable that follow it), tags, layers, Find, and the clone of a hierarchy behind Instantiate.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		private readonly List<Component> m_Components = new List<Component>();
		private Transform m_Transform;
		private bool m_ActiveSelf = true;
		private string m_Tag = "Untagged";
		internal bool m_DontDestroyOnLoad, m_IsAsset, m_BeingDestroyed;

		/// <summary>
		/// This stub stores any int, unlike Unity, which accepts only layers 0 to 31 and reports an
		/// error for anything else.
		/// </summary>
		public int layer { get; set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, Type.EmptyTypes) { }
		public GameObject(string name, params Type[] components)
			: this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform), true)
		{
			foreach (Type t in components)
				if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}
		private GameObject(string name, Type transformType, bool active)
		{
			this.name = name;
			m_ActiveSelf = active;
			m_Transform = (Transform)Activator.CreateInstance(transformType, true);
			Attach(m_Transform);
			Engine.Register(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// The setter stores any string and CompareTag is a plain string comparison, unlike Unity,
		/// which rejects setting a tag that is not defined in the project's tag list.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value; } }
		public bool CompareTag(string tag) { return m_Tag == tag; }

		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed || m_BeingDestroyed || !m_ActiveSelf) return false;
				Transform p = m_Transform.parent;
				return p == null ? !m_IsAsset : p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf != value) ChangeActivity(this, () => m_ActiveSelf = value);
		}

		// Runs a change that may turn objects of this hierarchy on or off, then brings their
		// components' Awake/OnEnable/OnDisable up to date.
		internal static void ChangeActivity(GameObject root, Action change)
		{
			var all = new List<GameObject>();
			root.Collect(all);
			var was = new bool[all.Count];
			for (int i = 0; i < all.Count; i++) was[i] = all[i].activeInHierarchy;
			change();
			for (int i = 0; i < all.Count; i++)
				if (was[i] != all[i].activeInHierarchy) all[i].SyncComponents();
		}

		internal void Collect(List<GameObject> into)
		{
			into.Add(this);
			for (int i = 0; i < m_Transform.childCount; i++) m_Transform.GetChild(i).gameObject.Collect(into);
		}

		internal void SyncComponents()
		{
			foreach (Component c in m_Components.ToArray()) c.Sync();
		}

		internal List<Component> ComponentList() { return m_Components; }

		private void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
			var b = c as Behaviour;
			if (b != null) Engine.Register(b);
		}

		internal void Detach(Component c) { m_Components.Remove(c); }

		// ---- components ---------------------------------------------------------------------------

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract) {
				Debug.LogError("AddComponent: '" + componentType + "' is not a component type that can be added.");
				return null;
			}
			if (typeof(Transform).IsAssignableFrom(componentType)) {
				if (!componentType.IsInstanceOfType(m_Transform)) ReplaceTransform(componentType);
				return m_Transform;
			}
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new[] { req.m_Type0, req.m_Type1 })
					if (t != null && GetComponent(t) == null) AddComponent(t);
			var c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			c.Sync();
			return c;
		}

		private void ReplaceTransform(Type transformType)
		{
			Transform old = m_Transform;
			var t = (Transform)Activator.CreateInstance(transformType, true);
			m_Components[m_Components.IndexOf(old)] = t;
			t.m_GameObject = this;
			m_Transform = t;
			t.TakeOver(old);
			old.m_Destroyed = true;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public T[] GetComponents<T>() { return Cast<T>(Gather(typeof(T), 0, true)); }
		public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			List<Component> found = Gather(type, 1, includeInactive);
			return found.Count > 0 ? found[0] : null;
		}
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Cast<T>(Gather(typeof(T), 1, includeInactive)); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }

		public Component GetComponentInParent(Type type)
		{
			List<Component> found = Gather(type, -1, false);
			return found.Count > 0 ? found[0] : null;
		}
		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
		public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
		public T[] GetComponentsInParent<T>(bool includeInactive) { return Cast<T>(Gather(typeof(T), -1, includeInactive)); }

		// direction 0: this object only; 1: this and its children, depth first; -1: this and its parents.
		private List<Component> Gather(Type type, int direction, bool includeInactive)
		{
			var found = new List<Component>();
			Gather(type, direction, includeInactive, found);
			return found;
		}
		private void Gather(Type type, int direction, bool includeInactive, List<Component> found)
		{
			if (includeInactive || direction == 0 || activeInHierarchy)
				foreach (Component c in m_Components)
					if (type.IsInstanceOfType(c)) found.Add(c);
			if (direction > 0)
				for (int i = 0; i < m_Transform.childCount; i++) m_Transform.GetChild(i).gameObject.Gather(type, 1, includeInactive, found);
			else if (direction < 0 && m_Transform.parent != null)
				m_Transform.parent.gameObject.Gather(type, -1, includeInactive, found);
		}
		private static T[] Cast<T>(List<Component> list) { return list.ConvertAll(c => (T)(object)c).ToArray(); }

		// ---- messages -----------------------------------------------------------------------------

		public void SendMessage(string methodName) { Messages.Send(this, methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Messages.Send(this, methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Messages.Send(this, methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Messages.Send(this, methodName, value, options); }

		// ---- find ---------------------------------------------------------------------------------

		public static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.IndexOf('/') >= 0) {
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject go in Engine.GameObjects()) {
					if (go.transform.parent != null || go.name != parts[0] || !go.activeInHierarchy) continue;
					Transform t = parts.Length == 1 ? go.transform : go.transform.Find(parts[1]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			foreach (GameObject go in Engine.GameObjects())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws
		/// a UnityException.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject go in Engine.GameObjects())
				if (go.m_Tag == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}
		// ---- clone and destroy --------------------------------------------------------------------

		// Builds an inactive copy of this hierarchy with fresh components; Object.Instantiate then
		// copies the components' fields and activates the copy.
		internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(name, m_Transform.GetType(), false);
			g.m_Tag = m_Tag;
			g.layer = layer;
			g.hideFlags = hideFlags;
			map[this] = g;
			map[m_Transform] = g.m_Transform;
			foreach (Component c in m_Components) {
				if (c == m_Transform) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(copy);
				map[c] = copy;
			}
			if (parent != null) {
				g.m_Transform.SetParent(parent, false);
				g.m_ActiveSelf = m_ActiveSelf;
			}
			for (int i = 0; i < m_Transform.childCount; i++) m_Transform.GetChild(i).gameObject.CloneTree(g.m_Transform, map);
			return g;
		}

		internal void FinishClone(bool active)
		{
			if (active) ChangeActivity(this, () => m_ActiveSelf = true);
		}

		internal override void DestroyNow()
		{
			if (m_Destroyed || m_BeingDestroyed) return;
			var all = new List<GameObject>();
			Collect(all);
			m_BeingDestroyed = true;
			foreach (GameObject g in all) g.SyncComponents();
			foreach (GameObject g in all)
				foreach (Component c in g.m_Components.ToArray()) c.DestroyComponent();
			m_Transform.SetParent(null, false);
			foreach (GameObject g in all) {
				g.m_Destroyed = true;
				g.m_Transform.m_Destroyed = true;
				Engine.Unregister(g);
			}
		}
	}
}
