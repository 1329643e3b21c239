// Stand-in for the Hashtable-style JSON helper (JsonDecode) that the game reaches through
// LanroNix.Utilities: an object becomes a Hashtable, an array an ArrayList, a whole number an int (a
// long past int), another number a double; bad JSON gives null. Parsing is handed on to Newtonsoft.Json.
using System.Collections;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanroNix.Utilities
{
	public static class JSON
	{
		public static object JsonDecode(string json)
		{
			if (json == null) return null;
			try {
				var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
				JToken token = JToken.ReadFrom(reader);
				return reader.Read() ? null : From(token);
			} catch (JsonException) {
				return null;
			}
		}

		private static object From(JToken token)
		{
			var obj = token as JObject;
			if (obj != null) {
				var table = new Hashtable();
				foreach (var p in obj.Properties()) table[p.Name] = From(p.Value);
				return table;
			}
			var array = token as JArray;
			if (array != null) {
				var list = new ArrayList();
				foreach (JToken item in array) list.Add(From(item));
				return list;
			}
			object value = ((JValue)token).Value;
			if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue) return (int)(long)value;
			return value;
		}
	}
}
