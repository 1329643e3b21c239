// Stand-in for Unity's JsonUtility (UnityEngine): Unity's serialization rules (public fields and
// [SerializeField] non-public ones; no properties, statics, readonly or [NonSerialized] fields; nested
// [Serializable] classes and structs, arrays and lists of them) handed on to Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	public static class JsonUtility
	{
		private static readonly JsonSerializerSettings s_Settings = Settings(new UnityContractResolver(false));

		// Unity's rules with the given field resolver (the engine's asset loading has its own).
		internal static JsonSerializerSettings Settings(IContractResolver resolver)
		{
			return new JsonSerializerSettings {
				ContractResolver = resolver,
				ObjectCreationHandling = ObjectCreationHandling.Replace,
				ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
				MissingMemberHandling = MissingMemberHandling.Ignore,
				Culture = CultureInfo.InvariantCulture
			};
		}

		public static string ToJson(object obj) { return ToJson(obj, false); }
		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			// A null string, array, list or nested [Serializable] field is written as null here,
			// unlike Unity, which writes an empty string, an empty array or an object of default
			// values.
			return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, s_Settings);
		}

		public static T FromJson<T>(string json)
		{
			Type type = typeof(T);
			if (string.IsNullOrEmpty(json)) return default(T);
			// This stub throws only for engine object types, unlike Unity, which also throws this
			// ArgumentException for an abstract type.
			if (typeof(Object).IsAssignableFrom(type))
				throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
			try {
				return (T)(JsonConvert.DeserializeObject(json, type, s_Settings) ?? Object.NewInstance(type));
			} catch (JsonException e) {
				throw new ArgumentException("JSON parse error: " + e.Message, e);
			}
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			if (string.IsNullOrEmpty(json)) return;
			if (objectToOverwrite == null) throw new ArgumentNullException("objectToOverwrite");
			Populate(json, objectToOverwrite, s_Settings);
		}

		internal static void Populate(string json, object target, JsonSerializerSettings settings)
		{
			try {
				JsonConvert.PopulateObject(json, target, settings);
			} catch (JsonException e) {
				throw new ArgumentException("JSON parse error: " + e.Message, e);
			}
		}
	}

	// The fields Unity serializes, shared by JsonUtility and Object.Instantiate (which also carries
	// references to engine objects and a Behaviour's enabled flag).
	internal static class SerializedFields
	{
		private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly Dictionary<KeyValuePair<Type, bool>, FieldInfo[]> s_Cache = new Dictionary<KeyValuePair<Type, bool>, FieldInfo[]>();

		internal static FieldInfo[] Of(Type type, bool withObjects)
		{
			var key = new KeyValuePair<Type, bool>(type, withObjects);
			FieldInfo[] fields;
			lock (s_Cache) {
				if (s_Cache.TryGetValue(key, out fields)) return fields;
				var list = new List<FieldInfo>();
				var chain = new List<Type>();
				// JsonUtility writes a script's own fields, not the engine's (the enabled flag).
				for (Type t = type; t != null && t != typeof(object) && (withObjects || t != typeof(Behaviour)); t = t.BaseType) chain.Insert(0, t);
				foreach (Type t in chain)
					foreach (FieldInfo f in t.GetFields(Declared))
						if (!f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)
							&& (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
							&& IsSerializable(f.FieldType, withObjects, true))
							list.Add(f);
				s_Cache[key] = fields = list.ToArray();
			}
			return fields;
		}

		private static bool IsSerializable(Type t, bool withObjects, bool allowCollection)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return t != typeof(IntPtr) && t != typeof(UIntPtr);
			if (typeof(Object).IsAssignableFrom(t)) return withObjects;
			if (t.IsArray) return allowCollection && t.GetArrayRank() == 1 && IsSerializable(t.GetElementType(), withObjects, false);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return allowCollection && IsSerializable(t.GetGenericArguments()[0], withObjects, false);
			if (t.IsAbstract || t.IsInterface || t.IsPointer || typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}
	}

	// Unity's field rules; an asset's own fields (objectFields) also take engine objects.
	internal class UnityContractResolver : DefaultContractResolver
	{
		private readonly bool m_ObjectFields;

		public UnityContractResolver(bool objectFields) { m_ObjectFields = objectFields; }

		protected override List<MemberInfo> GetSerializableMembers(Type objectType)
		{
			return new List<MemberInfo>(SerializedFields.Of(objectType, m_ObjectFields));
		}

		protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
		{
			JsonProperty p = base.CreateProperty(member, memberSerialization);
			p.PropertyName = member.Name;
			p.Readable = p.Writable = true;
			p.Ignored = false;
			return p;
		}
	}
}
