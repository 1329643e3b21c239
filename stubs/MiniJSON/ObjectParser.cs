// Stand-in for the `ObjectParser` helper beside the MiniJSON-style `Json` (namespace Endure): an
// object's public fields and properties to a JSON dictionary and back. Handed on to Newtonsoft.Json.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Endure
{
	public static class ObjectParser
	{
		public static IDictionary<string, object> toJsonDictionary(object obj)
		{
			return (IDictionary<string, object>)Json.Deserialize(JsonConvert.SerializeObject(obj));
		}

		public static void setObjectFieldsFromJsonDictionary(object obj, IDictionary<string, object> dictionary)
		{
			JsonConvert.PopulateObject(Json.Serialize(dictionary), obj);
		}
	}
}
