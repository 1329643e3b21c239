using System.Collections.Generic;
using Bejeweled.Content;
using Bejeweled.Events;
using Bejeweled.Persistence;
using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// Watches the stats of the achievements (AllAchievements_List) and sends AchievementTierCompleted
	/// when one reaches a new tier; keeps, in the profile's data, how many tiers of each have had their
	/// rewards claimed.
	/// </summary>
	public class AchievementTracker
	{
		public static AchievementTracker instance { get; private set; }

		readonly ProfileData Data;
		readonly List<IAchievement> Achievements = new List<IAchievement>();

		public AchievementTracker(Meta.BasicPlayerProfile profile, IEventManager events)
		{
			instance = this;
			Data = profile.ProfileData;
			foreach (AchievementDescription item in Resources.Load<AchievementList>("AllAchievements_List").Items())
			{
				IAchievement achievement = item;
				int tier = achievement.GetCurrentTier();
				Achievements.Add(achievement);
				profile.GetStats().add_OnStatChanged(achievement.GetTrackingStat(), (stat, value) =>
				{
					int reached = achievement.GetCurrentTier();
					if (reached > tier)
					{
						events.SendEvent(new AchievementTierCompleted(achievement));
					}
					tier = reached;
				});
			}
		}

		public bool AreAchievementAwardsPending()
		{
			return GetAchievementsWithPendingRewards().Count > 0;
		}

		public List<IAchievement> GetAchievementsWithPendingRewards()
		{
			return Achievements.FindAll(a => Claimed(a) < a.GetCurrentTier());
		}

		/// <summary>
		/// The rewards of the achievement's first reached tier not yet claimed, now claimed; null when none is left.
		/// </summary>
		public List<InventoryItem> GetAndClaimNextTierForAchievement(IAchievement achievement, bool claimedDuringPendingCatchUp)
		{
			int claimed = Claimed(achievement);
			if (claimed >= achievement.GetCurrentTier())
			{
				return null;
			}
			Data.AchievementTiersClaimed[achievement.Key()] = claimed + 1;
			Data.OnDataChanged();
			return achievement.GetRewardsForTier(claimed);
		}

		int Claimed(IAchievement achievement)
		{
			int claimed;
			Data.AchievementTiersClaimed.TryGetValue(achievement.Key(), out claimed);
			return claimed;
		}
	}
}
