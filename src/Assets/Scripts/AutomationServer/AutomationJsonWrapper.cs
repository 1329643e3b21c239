/*
 * Wraps Newtonsoft.Json for the automation server: Serialize writes any object as JSON, and
 * Deserialize reads a JSON object into nested plain dictionaries so callers never handle JObject.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationJsonWrapper
	{
		public AutomationJsonWrapper()
		{
		}

		public virtual string Serialize(object obj)
		{
			return JsonConvert.SerializeObject(obj);
		}

		public virtual object Deserialize(string json)
		{
			return deserializeToDictionary(json);
		}

		/// <summary>   remove dependency on JObject by applying http://stackoverflow.com/questions/19140649/parse-json-file-with-net/19140941#19140941 </summary>
		private Dictionary<string, object> deserializeToDictionary(string jo)
		{
			// The top level must be a JSON object or this throws. Leaf values stay as Newtonsoft
			// gives them, such as long for integers, double for decimals and string for text, and
			// arrays stay JArray.
			Dictionary<string, object> values = JsonConvert.DeserializeObject<Dictionary<string, object>>(jo);
			var result = new Dictionary<string, object>();
			foreach (var d in values)
			{
				// Only nested objects recurse, through their JSON text, so {"a":{"b":1}} becomes a
				// dictionary whose entry a is another dictionary holding b = 1L.
				if (d.Value != null && d.Value.GetType().FullName.Contains("Newtonsoft.Json.Linq.JObject"))
				{
					result.Add(d.Key, deserializeToDictionary(d.Value.ToString()));
				}
				else
				{
					result.Add(d.Key, d.Value);
				}
			}
			return result;
		}
	}
}
