// Stand-in for Unity's Object (UnityEngine): names, instance ids, Unity's null (a destroyed object
// equals null), Instantiate (a deep clone with references into the clone remapped), Destroy,
// DontDestroyOnLoad and FindObject(s)OfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine.StandIn;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags
	{
		None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8,
		DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61
	}

	public class Object
	{
		private static int s_NextId;
		/// <summary>
		/// Ids here count up from 1 for every object, unlike Unity, which gives objects created
		/// while the game runs negative ids.
		/// </summary>
		private readonly int m_InstanceID = Interlocked.Increment(ref s_NextId);
		private string m_Name = "";
		internal bool m_Destroyed;

		public HideFlags hideFlags { get; set; }

		public string name { get { return GetName(); } set { SetName(value); } }
		internal virtual string GetName() { return m_Name; }
		internal virtual void SetName(string value) { m_Name = value ?? ""; }

		public int GetInstanceID() { return m_InstanceID; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return m_InstanceID; }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			return xn || yn ? xn && yn : ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		// ---- Instantiate --------------------------------------------------------------------------

		public static Object Instantiate(Object original) { return Clone(original, null, true, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Clone(original, parent, instantiateInWorldSpace, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, true, true, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, true, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

		private static Object Clone(Object original, Transform parent, bool worldStays, bool placed, Vector3 position, Quaternion rotation)
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			Component comp = original as Component;
			GameObject go = comp != null ? comp.gameObject : original as GameObject;
			var map = new Dictionary<Object, Object>();
			if (go == null) {
				// an asset (ScriptableObject, TextAsset...): a copy of its serialized fields
				Object copy = (Object)NewInstance(original.GetType());
				map[original] = copy;
				CopySerialized(original, copy, map, 0);
				copy.name = original.name + "(Clone)";
				var so = copy as ScriptableObject;
				if (so != null) so.Born();
				return copy;
			}
			GameObject clone = go.CloneTree(null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component)
					CopySerialized(pair.Key, pair.Value, map, 0);
			clone.name = go.name + "(Clone)";
			Transform src = go.transform, t = clone.transform;
			if (placed) {
				if (parent != null) t.SetParent(parent, false);
				t.position = position;
				t.rotation = rotation;
			} else if (parent == null || worldStays) {
				t.position = src.position;
				t.rotation = src.rotation;
				if (parent != null) t.SetParent(parent, true);
			} else {
				t.SetParent(parent, false);
			}
			clone.FinishClone(go.activeSelf);
			return comp != null ? map[comp] : clone;
		}

		// Copies the fields Unity would serialize (the same rule as JsonUtility, plus references to
		// engine objects, remapped into the clone when they point into the cloned hierarchy).
		internal static void CopySerialized(object from, object to, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo f in SerializedFields.Of(from.GetType(), true))
				f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
		}

		private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
		{
			if (value == null) return null;
			Object o = value as Object;
			if (!ReferenceEquals(o, null)) {
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string) return value;
			if (depth > 10) return null;
			Array array = value as Array;
			if (array != null) {
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null) {
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in list) copy.Add(CopyValue(item, map, depth + 1));
				return copy;
			}
			object target = NewInstance(type);
			CopySerialized(value, target, map, depth + 1);
			return target;
		}

		internal static object NewInstance(Type type)
		{
			return type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
		}

		// ---- Destroy ------------------------------------------------------------------------------

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			Engine.ScheduleDestroy(obj, Time.Now + Math.Max(0f, t));
		}
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		/// <summary>
		/// In this stub allowDestroyingAssets is ignored and any object is destroyed the same way,
		/// unlike Unity, which refuses to destroy an asset unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (IsNull(obj)) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			obj.DestroyNow();
		}

		internal virtual void DestroyNow() { m_Destroyed = true; }

		public static void DontDestroyOnLoad(Object target)
		{
			if (IsNull(target)) return;
			Component comp = target as Component;
			GameObject go = comp != null ? comp.gameObject : target as GameObject;
			if (go == null) return;
			if (go.transform.parent != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
			go.m_DontDestroyOnLoad = true;
		}

		// ---- Find ---------------------------------------------------------------------------------

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Engine.GameObjects()) {
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.ComponentList())
					if (type.IsInstanceOfType(c)) found.Add(c);
			}
			foreach (ScriptableObject so in Engine.ScriptableObjects())
				if (type.IsInstanceOfType(so)) found.Add(so);
			return found.ToArray();
		}
	}
}
