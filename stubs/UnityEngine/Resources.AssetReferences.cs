// Stand-in for Unity's asset deserialization (UnityEngine), the part beyond JsonUtility's rules: an
// asset's fields that hold engine objects. In a JSON asset such a field (or list item) is either a
// resource path (a reference to another asset, loaded through Resources.Load, so every reference to
// one path is the same object) or an inline object (an object stored inside the asset: a new
// ScriptableObject of the field's type, named by its "m_Name" key as in a Unity asset file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine.StandIn
{
	internal static class AssetJson
	{
		private static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings {
			ContractResolver = new AssetContractResolver(),
			ObjectCreationHandling = ObjectCreationHandling.Replace,
			ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
			MissingMemberHandling = MissingMemberHandling.Ignore,
			Culture = CultureInfo.InvariantCulture
		};

		// Fills an asset's serialized fields from its JSON.
		internal static void Overwrite(string json, Object asset)
		{
			try {
				JsonConvert.PopulateObject(json, asset, s_Settings);
			} catch (JsonException e) {
				throw new ArgumentException("JSON parse error: " + e.Message, e);
			}
		}

		private sealed class AssetContractResolver : UnityContractResolver
		{
			private readonly ObjectReferenceConverter m_References = new ObjectReferenceConverter();

			public AssetContractResolver() : base(true) { }

			protected override JsonContract CreateContract(Type objectType)
			{
				JsonContract contract = base.CreateContract(objectType);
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
					if (!found) Debug.LogError("Asset reference '" + path + "' (" + objectType.Name + ") not found in Resources");
					return found;
				}
				JObject json = JObject.Load(reader);
				if (!typeof(ScriptableObject).IsAssignableFrom(objectType) || objectType.IsAbstract)
					throw new JsonSerializationException("An inline " + objectType.Name + " cannot be stored in an asset; give its resource path");
				var so = (ScriptableObject)Activator.CreateInstance(objectType, true);
				so.name = (string)json["m_Name"] ?? "";
				serializer.Populate(json.CreateReader(), so);
				so.Born();
				return so;
			}
		}
	}
}
