using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// An interface for content defining achievements
	/// </summary>
	public interface IAchievement : IContentItem
	{
		/// <summary>
		/// Returns the name of the achievement
		/// </summary>
		string Name();

		/// <summary>
		/// The icon prefab for this achievement
		/// </summary>
		UnityEngine.GameObject IconPrefab();

		/// <summary>
		/// Returns the description for the achievement
		/// </summary>
		string Description();

		/// <summary>
		/// Grabs the textual description for a tier of the achievement
		/// </summary>
		/// <param name="tier">Tier or level of the achievement</param>
		/// <returns>The description text</returns>
		string GetDescriptionForTier(int tier);

		/// <summary>
		/// Grabs the textual progress description for a tier of the achievement
		/// </summary>
		/// <param name="tier">Tier or level of the achievement</param>
		/// <returns>The description text</returns>
		string GetProgressDescriptionForTier(int tier);

		

		/// <summary>
		/// The statistic that's responsible for tracking the progress of this achievement
		/// </summary>
		/// <returns>the statistic</returns>
		IStatistic GetTrackingStat();

		int GetCurrentProgress();

		/// <summary>
		/// The current level or tier of the achievement
		/// </summary>
		/// <returns>the tier</returns>
		int GetCurrentTier();

		/// <summary>
		/// Convenience method for checking if all the tiers are complete. Same as GetCurrentProgress() == GetLevelComplete() but less expensive
		/// </summary>
		/// <returns>true if all tiers are complete, false otherwise</returns>
		bool AreAllTiersComplete();

		//LEVELS STUFF
		// NOTE: rewards are stored at a tier. so for this they will be called by tier = level-1;
		/// <summary>
		/// Get the list of rewards for a level or tier of an acheievement
		/// </summary>
		/// <param name="tier">the tier of the achievement</param>
		/// <returns>the list of rewards</returns>
		List<InventoryItem> GetRewardsForTier(int tier);
	}
}
