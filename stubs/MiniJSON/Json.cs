// Stand-in for the MiniJSON-style `Json` helper the Endure library carries (namespace Endure):
// Deserialize gives nested Dictionary<string, object> / List<object> with long, double, string,
// bool or null leaves; Serialize writes dictionaries, lists and plain values. Handed on to
// Newtonsoft.Json.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Endure
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			try {
				return json == null ? null : ToObject(JToken.ReadFrom(new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None }));
			} catch (JsonException) {
				return null;
			}
		}

		public static string Serialize(object obj)
		{
			return JsonConvert.SerializeObject(obj);
		}

		private static object ToObject(JToken token)
		{
			switch (token.Type) {
				case JTokenType.Object: return ((JObject)token).Properties().ToDictionary(p => p.Name, p => ToObject(p.Value));
				case JTokenType.Array: return token.Select(ToObject).ToList();
				case JTokenType.Integer: return (long)token;
				case JTokenType.Float: return (double)token;
				case JTokenType.Null: return null;
				default: return ((JValue)token).Value;
			}
		}
	}
}
