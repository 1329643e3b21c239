// Stand-in for Unity's Resources, TextAsset and ScriptableObject (UnityEngine): assets loaded from
// the folder Engine.ResourcesPath (src/Assets/Resources, copied to the output): .json/.txt/.bytes
// files as TextAssets, or as a ScriptableObject whose serialized fields the .json overwrites (the type
// asked for, or the one a top-level "m_Script" key names, as a Unity asset file names its script);
// views (a .json GameObject tree, Resources.AssetReferences.cs) built into prefabs when first loaded;
// a blank 1x1 placeholder for art, which is not shipped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		private readonly byte[] m_Bytes;

		public TextAsset() : this("") { }
		public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

		public string text
		{
			get
			{
				string s = Encoding.UTF8.GetString(m_Bytes);
				return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
			}
		}
		public override string ToString() { return text; }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = Make(type);
			if (so != null) so.Born();
			return so;
		}

		private static ScriptableObject Make(Type type)
		{
			if (type == null || type.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(type)) {
				Debug.LogError("Instance of " + type + " couldn't be created because there is no script with that name.");
				return null;
			}
			return (ScriptableObject)Activator.CreateInstance(type, true);
		}

		// An asset: its serialized fields come from the JSON before Awake and OnEnable, as Unity
		// deserializes an asset before it wakes it (references to other assets and objects stored in
		// it included: Resources.AssetReferences.cs).
		internal static ScriptableObject FromJson(Type type, string json, string name)
		{
			ScriptableObject so = Make(type);
			if (so == null) return null;
			so.name = name;
			AssetJson.Overwrite(json, so);
			so.Born();
			return so;
		}

		internal void Born()
		{
			Engine.Register(this);
			Messages.Call(this, "Awake");
			Messages.Call(this, "OnEnable");
		}

		internal override void DestroyNow()
		{
			Messages.Call(this, "OnDisable");
			Messages.Call(this, "OnDestroy");
			base.DestroyNow();
			Engine.Unregister(this);
		}
	}

	public static class Resources
	{
		private static readonly string[] s_Extensions = { ".json", ".txt", ".bytes", ".xml", ".csv" };
		private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
		internal static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

		internal static void Clear() { s_Loaded.Clear(); Prefabs.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			path = path.Replace('\\', '/');
			string key = systemTypeInstance.FullName + "|" + path;
			Object found;
			if (s_Loaded.TryGetValue(key, out found) && found) return found;
			foreach (KeyValuePair<string, Object> loaded in s_Loaded)   // one object a path, whatever type it was asked as
				if (loaded.Key.EndsWith("|" + path) && loaded.Value && systemTypeInstance.IsInstanceOfType(loaded.Value)) return loaded.Value;
			found = LoadNew(path, systemTypeInstance);
			if (found) s_Loaded[key] = found;
			return found;
		}

		private static Object LoadNew(string path, Type type)
		{
			GameObject prefab;
			if (Prefabs.TryGetValue(path, out prefab) && prefab) {
				if (type.IsInstanceOfType(prefab)) return prefab;
				return typeof(Component).IsAssignableFrom(type) || type.IsInterface ? prefab.GetComponent(type) : null;
			}
			string name = Path.GetFileName(path);
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type.IsInterface) {
				string file = Path.Combine(Engine.ResourcesPath, path + ".json");
				JObject view = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : null;
				if (view == null || (view["m_Components"] == null && view["m_Children"] == null)) return null;
				return AssetJson.BuildView(Prefabs, path, view, type);
			}
			return FromFiles(ext => {
				string file = Path.Combine(Engine.ResourcesPath, path + ext);
				return File.Exists(file) ? File.ReadAllBytes(file) : null;
			}, name, type);
		}

		// The asset of the given type from the first file that read(extension) finds (a text or JSON
		// asset); a blank placeholder for art. Asset bundles make their assets this way too.
		internal static Object FromFiles(Func<string, byte[]> read, string name, Type type)
		{
			foreach (string ext in s_Extensions) {
				byte[] bytes = read(ext);
				if (bytes == null) continue;
				Type named = ext == ".json" ? ScriptNamed(bytes) : null;
				Type script = named != null && type.IsAssignableFrom(named) ? named : typeof(ScriptableObject).IsAssignableFrom(type) ? type : null;
				Object asset;
				if (script != null)
					asset = ScriptableObject.FromJson(script, new TextAsset(bytes).text, name);
				else if (type == typeof(RuntimeAnimatorController) && ext == ".json")
					AssetJson.Overwrite(new TextAsset(bytes).text, asset = new RuntimeAnimatorController());
				else if (type.IsAssignableFrom(typeof(TextAsset)))
					asset = new TextAsset(bytes);
				else
					continue;
				if (asset) asset.name = name;
				return asset;
			}
			if (type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(Sprite)) {
				var texture = new Texture2D(1, 1);
				texture.name = name;
				if (type != typeof(Sprite)) return texture;
				Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
				sprite.name = name;
				return sprite;
			}
			return null;
		}

		// The ScriptableObject type a JSON asset names in its top-level "m_Script" key, if any.
		private static Type ScriptNamed(byte[] bytes)
		{
			JObject json;
			try { json = JObject.Parse(new TextAsset(bytes).text); } catch (Exception) { return null; }
			return TypeNamed((string)json["m_Script"], typeof(ScriptableObject));
		}

		// A script type by its full or short name, as an asset file names it.
		private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		internal static Type TypeNamed(string script, Type baseType)
		{
			if (script == null) return null;
			Type found;
			if (s_Types.TryGetValue(baseType.Name + "|" + script, out found)) return found;
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type[] types;
				try { types = a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
					if (t != null && (t.FullName == script || t.Name == script) && baseType.IsAssignableFrom(t) && (found == null || t.FullName == script)) found = t;
			}
			return s_Types[baseType.Name + "|" + script] = found;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			var keys = new List<string>();
			foreach (KeyValuePair<string, Object> kv in s_Loaded)
				if (ReferenceEquals(kv.Value, assetToUnload)) keys.Add(kv.Key);
			foreach (string k in keys) s_Loaded.Remove(k);
		}
	}
}
