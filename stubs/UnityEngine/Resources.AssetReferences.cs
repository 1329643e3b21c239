// Stand-in for Unity's asset deserialization (UnityEngine), the part beyond JsonUtility's rules: an
// asset's fields that hold engine objects. In a JSON asset such a field (or list item) is either a
// resource path (a reference to another asset, loaded through Resources.Load, so every reference to
// one path is the same object; "ListPath/ItemName" names an item of a list asset, as a sub-asset) or an inline object (an object stored inside the asset: a new
// ScriptableObject or other asset of the field's type, named by its "m_Name" key as in a Unity asset file).
// A view (a prefab: Resources.Load<GameObject>) is a GameObject tree: each object has "m_Name", an
// optional "m_IsActive", "m_Components" (each naming its type in "m_Script", with the values of its
// serialized fields) and "m_Children". In a view a field may also name an object of the same view:
// {"m_Path": "Child/Grandchild", "m_Script": "ComponentType"} ("" is the view's root; without
// "m_Script", the component of the field's type, or the GameObject itself).
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine.StandIn
{
	internal static class AssetJson
	{
		private static readonly JsonSerializerSettings s_Settings = JsonUtility.Settings(new AssetContractResolver());

		// Fills an asset's serialized fields from its JSON.
		internal static void Overwrite(string json, Object asset)
		{
			JsonUtility.Populate(json, asset, s_Settings);
		}

		// The view whose fields are being filled: its objects are what {"m_Path"} references name.
		private static GameObject s_View;

		// The view kept in prefabs under its path, or else one built from its JSON, as the type asked for:
		// the prefab or its component.
		internal static Object BuildView(Dictionary<string, GameObject> prefabs, string path, JObject json, Type type)
		{
			GameObject prefab;
			if (!prefabs.TryGetValue(path, out prefab) || !prefab) prefab = Build(prefabs, path, json);
			return type == typeof(GameObject) ? prefab : (Object)prefab.GetComponent(type);
		}

		// The prefab is an asset (out of the scene: never found, updated or woken; kept across scene
		// loads; its clones are live), kept in prefabs before its components are added, so that none of
		// them wakes and a reference to its path finds it.
		private static GameObject Build(Dictionary<string, GameObject> prefabs, string path, JObject json)
		{
			var root = new GameObject((string)json["m_Name"] ?? System.IO.Path.GetFileName(path));
			GameObject.ChangeActivity(root, () => root.m_IsAsset = true);
			prefabs[path] = root;
			var fields = new List<KeyValuePair<Component, JObject>>();
			AddObject(root, json, fields);
			GameObject outer = s_View;
			s_View = root;
			try {
				JsonSerializer serializer = JsonSerializer.Create(s_Settings);
				foreach (KeyValuePair<Component, JObject> f in fields)
					serializer.Populate(f.Value.CreateReader(), f.Key);
			} catch (JsonException e) {
				throw new ArgumentException("View " + path + ": " + e.Message, e);
			} finally {
				s_View = outer;
			}
			return root;
		}

		private static void AddObject(GameObject go, JObject json, List<KeyValuePair<Component, JObject>> fields)
		{
			if (json["m_IsActive"] != null) go.SetActive((bool)json["m_IsActive"]);
			foreach (JObject c in json["m_Components"] ?? new JArray()) {
				Type type = Resources.TypeNamed((string)c["m_Script"], typeof(Component));
				if (type == null) throw new ArgumentException("View component type '" + c["m_Script"] + "' not found");
				Component component = go.GetComponent(type);
				if (component == null || component.GetType() != type) component = go.AddComponent(type);
				fields.Add(new KeyValuePair<Component, JObject>(component, c));
			}
			foreach (JObject child in json["m_Children"] ?? new JArray()) {
				var g = new GameObject((string)child["m_Name"]);
				g.transform.SetParent(go.transform, false);
				AddObject(g, child, fields);
			}
		}

		private static Object InView(JObject json, Type objectType)
		{
			string path = (string)json["m_Path"];
			Transform t = path.Length == 0 ? s_View.transform : s_View.transform.Find(path);
			if (t == null) throw new JsonSerializationException("No object '" + path + "' in view " + s_View.name);
			Type type = json["m_Script"] != null ? Resources.TypeNamed((string)json["m_Script"], typeof(Component)) : objectType;
			if (type == null || type.IsAssignableFrom(typeof(GameObject))) return t.gameObject;
			Component found = t.GetComponent(type);
			if (found == null) throw new JsonSerializationException("No " + type.Name + " on '" + path + "' in view " + s_View.name);
			return found;
		}

		private static Object Item(string path, Type type)
		{
			int slash = path.LastIndexOf('/');
			Object list = slash > 0 ? Resources.Load(path.Substring(0, slash), typeof(Object)) : null;
			if (!list) return null;
			foreach (FieldInfo field in list.GetType().GetFields())
				foreach (object item in field.GetValue(list) as System.Collections.IEnumerable ?? new object[0])
					if (type.IsInstanceOfType(item) && ((Object)item).name == path.Substring(slash + 1)) return (Object)item;
			return null;
		}

		private sealed class AssetContractResolver : UnityContractResolver
		{
			private readonly ObjectReferenceConverter m_References = new ObjectReferenceConverter();

			public AssetContractResolver() : base(true) { }

			protected override JsonContract CreateContract(Type objectType)
			{
				// (an object's fields, even where it is also a collection, as a Transform of its children)
				JsonContract contract = typeof(Object).IsAssignableFrom(objectType) ? CreateObjectContract(objectType) : base.CreateContract(objectType);
				if (typeof(Object).IsAssignableFrom(objectType)) contract.Converter = m_References;
				return contract;
			}
		}

		private sealed class ObjectReferenceConverter : JsonConverter
		{
			public override bool CanWrite { get { return false; } }
			public override bool CanConvert(Type objectType) { return typeof(Object).IsAssignableFrom(objectType); }
			public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) { throw new NotSupportedException(); }

			public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				if (reader.TokenType == JsonToken.Null) return null;
				if (reader.TokenType == JsonToken.String) {
					string path = (string)reader.Value;
					Object found = Resources.Load(path, objectType);
					if (!found) found = Item(path, objectType);
					if (!found) Debug.LogError("Asset reference '" + path + "' (" + objectType.Name + ") not found in Resources");
					return found;
				}
				JObject json = JObject.Load(reader);
				if (json["m_Path"] != null && s_View != null) return InView(json, objectType);
				if (typeof(Component).IsAssignableFrom(objectType) || objectType == typeof(GameObject) || objectType.IsAbstract)
					throw new JsonSerializationException("An inline " + objectType.Name + " cannot be stored in an asset; give its resource path");
				var asset = (Object)Activator.CreateInstance(objectType, true);
				asset.name = (string)json["m_Name"] ?? "";
				serializer.Populate(json.CreateReader(), asset);
				if (asset is ScriptableObject) ((ScriptableObject)asset).Born();
				return asset;
			}
		}
	}
}
