using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// An achievement: tiers of goals for one of the player's stats, each with its description and rewards.
	/// The current tier is the number of tiers whose goal the stat has reached.
	/// </summary>
	public class AchievementDescription : ScriptableObject, IAchievement
	{
		[System.Serializable]
		public class Tier
		{
			public int goal;
			public string description;
			public List<InventoryItem> rewards = new List<InventoryItem>();
		}

		[SerializeField] string displayName;
		[SerializeField] string description;
		[SerializeField] GameObject icon;
		[SerializeField] StatDescription stat;
		[SerializeField] List<Tier> tiers = new List<Tier>();

		public string Key() { return name; }
		public string Name() { return displayName; }
		public GameObject IconPrefab() { return icon; }
		public string Description() { return description; }
		public string GetDescriptionForTier(int tier) { return tiers[tier].description; }
		public string GetProgressDescriptionForTier(int tier) { return GetCurrentProgress() + "/" + tiers[tier].goal; }
		public IStatistic GetTrackingStat() { return stat; }
		public List<InventoryItem> GetRewardsForTier(int tier) { return tiers[tier].rewards; }

		public int GetCurrentProgress()
		{
			return App.LocalPlayer.Profile.GetStats().Value(stat);
		}

		public int GetCurrentTier()
		{
			int progress = GetCurrentProgress();
			int tier = 0;
			while (tier < tiers.Count && progress >= tiers[tier].goal)
			{
				tier++;
			}
			return tier;
		}

		public bool AreAllTiersComplete()
		{
			return GetCurrentTier() == tiers.Count;
		}
	}
}
