// Stand-in for the Nimble SDK's Unity bridge: turns a notification's JSON user data into a dictionary
// (objects as dictionaries, arrays as lists, values as text); no data gives none.
using System.Collections.Generic;
using SimpleJSON;

internal static class MarshalUtility
{
	public static Dictionary<string, object> ConvertJsonToDictionary(JSONClass json)
	{
		if (json == null) return null;
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		foreach (KeyValuePair<string, JSONNode> member in json) dictionary[member.Key] = Convert(member.Value);
		return dictionary;
	}

	private static object Convert(JSONNode node)
	{
		if (node is JSONClass) return ConvertJsonToDictionary((JSONClass)node);
		if (!(node is JSONArray)) return (string)node;
		List<object> list = new List<object>();
		foreach (JSONNode item in (JSONArray)node) list.Add(Convert(item));
		return list;
	}
}
