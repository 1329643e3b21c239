// Stand-in for Unity's PlayerPrefs (UnityEngine): typed key/value pairs kept in memory and written to
// PlayerPrefs.json in the persistent data path by Save() (and on Application.Quit, as Unity does).
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class PlayerPrefs
	{
		private static Dictionary<string, object> s_Values;
		private static string s_File;

		private static string FilePath { get { return Path.Combine(Engine.PersistentDataPath, "PlayerPrefs.json"); } }

		private static Dictionary<string, object> Values
		{
			get
			{
				// The in-memory values are tied to one file: once Engine.PersistentDataPath
				// changes, any that were set but not saved are dropped and the file at the new
				// path is read instead.
				if (s_Values != null && s_File == FilePath) return s_Values;
				s_File = FilePath;
				s_Values = new Dictionary<string, object>();
				if (File.Exists(s_File))
					foreach (KeyValuePair<string, JToken> kv in JObject.Parse(File.ReadAllText(s_File))) {
						JToken v = kv.Value;
						s_Values[kv.Key] = v.Type == JTokenType.Integer ? (object)(int)v : (string)v;
					}
				return s_Values;
			}
		}

		internal static void Forget() { s_Values = null; }

		private static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }

		public static void Save()
		{
			if (s_Values == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(s_File));
			File.WriteAllText(s_File, JsonConvert.SerializeObject(s_Values, Formatting.Indented));
		}
	}
}
