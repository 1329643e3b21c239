using System;
using Bejeweled;
using Bejeweled.Content;
using Bejeweled.Persistence;

[Serializable]
public class PersistableStringDictionary : PersistableDictionary<string> 
{
	/// <summary>
	/// Get a DateTime-value in the dictionary, or the default value if the key was not found.
	/// </summary>
	/// <param name="key">The key to check.</param>
	/// <param name="defaultValue">The default value to return if no value is found.</param>
	/// <returns>The value of the key, or the default value.</returns>
	public DateTime TryGetValueAsDateTime(string key, DateTime defaultValue = default(DateTime))
	{
		DateTime value = defaultValue;
		if (ContainsKey(key))
		{
			value = BejUtil.TryParseStringAsDateTime(this[key], defaultValue);
		}
		return value;
	}
}

[Serializable]
public class PersistableIntDictionary : PersistableDictionary<int> { }

[Serializable]
public class PersistableBoolDictionary : PersistableDictionary<bool> { }

[Serializable]
public class PersistableLevelScoreDataDictionary : PersistableDictionary<LevelProgressData.LevelScoreData> { }

[Serializable]
public class PersistableSurpriseLootTableDataDictionary : PersistableDictionary<SurpriseLootTableDescription.SurpriseLootTableData> { }

[Serializable]
public class PersistableCraftDataDictionary : PersistableDictionary<CraftData> { }
