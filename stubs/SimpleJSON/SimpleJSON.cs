// Stand-in for SimpleJSON (the small JSON library for Unity): a tree of nodes whose values are kept as
// text, read with AsInt/AsBool or as a string; a missing key reads as an empty node. Parsing and
// writing are handed on to Newtonsoft.Json.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
	public static class JSON
	{
		// The tree of a JSON text; null for an empty text.
		public static JSONNode Parse(string aJSON)
		{
			if (string.IsNullOrWhiteSpace(aJSON)) return null;
			var reader = new JsonTextReader(new StringReader(aJSON)) {
				DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal };
			return JSONNode.From(JToken.ReadFrom(reader));
		}
	}

	public class JSONNode
	{
		private string m_Value;

		public virtual JSONNode this[string aKey] { get { return new JSONNode(); } set { } }
		public virtual JSONNode this[int aIndex] { get { return new JSONNode(); } set { } }
		public virtual int Count { get { return 0; } }

		public int AsInt { get { int v; return int.TryParse(m_Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; } }
		/// <summary>
		/// Text that parses as neither true nor false reads as false here. SimpleJSON instead
		/// returns true for any non-empty text, such as "1".
		/// </summary>
		public bool AsBool { get { bool v; return bool.TryParse(m_Value, out v) && v; } }
		public JSONArray AsArray { get { return this as JSONArray; } }

		public static implicit operator string(JSONNode d) { return ReferenceEquals(d, null) ? null : d.m_Value; }
		public static implicit operator JSONNode(string s) { return new JSONNode { m_Value = s }; }

		internal virtual JToken ToToken() { return new JValue(m_Value); }

		public override string ToString() { return ToToken().ToString(Formatting.None); }

		internal static JSONNode From(JToken token)
		{
			var obj = token as JObject;
			if (obj != null) {
				var node = new JSONClass();
				foreach (var p in obj.Properties()) node.Add(p.Name, From(p.Value));
				return node;
			}
			var array = token as JArray;
			if (array != null) {
				var node = new JSONArray();
				foreach (JToken item in array) node.Add(From(item));
				return node;
			}
			var value = ((JValue)token).Value;
			string text = value is bool ? ((bool)value ? "true" : "false") : System.Convert.ToString(value, CultureInfo.InvariantCulture);
			return new JSONNode { m_Value = text };
		}
	}

	public class JSONArray : JSONNode, IEnumerable
	{
		private readonly List<JSONNode> m_List = new List<JSONNode>();

		/// <summary>
		/// An index outside the list throws here, as List does, where SimpleJSON returns an empty
		/// node instead.
		/// </summary>
		public override JSONNode this[int aIndex] { get { return m_List[aIndex]; } set { m_List[aIndex] = value; } }
		public override int Count { get { return m_List.Count; } }

		public void Add(JSONNode aItem) { m_List.Add(aItem); }

		public IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }

		internal override JToken ToToken() { return new JArray(m_List.ConvertAll(n => n.ToToken())); }
	}

	public class JSONClass : JSONNode, IEnumerable
	{
		private readonly Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

		public override JSONNode this[string aKey]
		{
			get { JSONNode n; return m_Dict.TryGetValue(aKey, out n) ? n : new JSONNode(); }
			set { m_Dict[aKey] = value; }
		}
		public override int Count { get { return m_Dict.Count; } }

		public void Add(string aKey, JSONNode aItem) { m_Dict[aKey] = aItem; }

		public IEnumerator GetEnumerator() { return m_Dict.GetEnumerator(); }

		internal override JToken ToToken()
		{
			var obj = new JObject();
			foreach (var p in m_Dict) obj[p.Key] = p.Value.ToToken();
			return obj;
		}
	}
}
