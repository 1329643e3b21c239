using System.Collections.Generic;
using Bejeweled.Persistence;

namespace Bejeweled.Meta.Proto.Constellations
{
	/// <summary>
	/// The campaign's levels that other levels (a boost's tutorial) stand in for, by index.
	/// </summary>
	public class LevelOverrideController
	{
		readonly ProfileData Data;

		public LevelOverrideController(ProfileData data)
		{
			Data = data;
		}

		// The index that level stands in for, or -1.
		public int LevelOverride(string level)
		{
			foreach (KeyValuePair<string, string> ov in Data.LevelOverrides)
			{
				if (ov.Value == level)
				{
					return int.Parse(ov.Key);
				}
			}
			return -1;
		}

		// The level that stands in for that index, or null.
		public string LevelOverrideKey(int index)
		{
			string level;
			return Data.LevelOverrides.TryGetValue(index.ToString(), out level) ? level : null;
		}

		public void OverrideCampaignLevel(int index, string level)
		{
			Data.LevelOverrides[index.ToString()] = level;
			Data.OnDataChanged();
		}
	}
}
