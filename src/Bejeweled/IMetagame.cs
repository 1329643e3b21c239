/*
 * Declares the progression layer around levels: campaign lists and their chunks, level index
 * lookups, lock and completion queries, crafting time and cost, and moves into, out of and between
 * levels. Chunk queries come in two forms, by CampaignDescription or by integer index.
 * GetIndexForCampaignChunk and GetCampaignChunkForIndex convert between these two forms.
 */
using System;
using Bejeweled.Content;
using Bejeweled.Crafting;

namespace Bejeweled
{
	public interface IMetagame
	{
		MetagameDescription Description();
		ILootAwarder LootAwarder();
		CampaignList ActiveCampaign { get; }
		CampaignList MainCampaign { get; }
		
		bool AreWeOnTheMainCampaign();
		ICraftLabs CraftingLabs();
		TimeSpan CurrentTimeToCraft (RecipeDescription recipe);
		string CurrentTimeToCraftString (RecipeDescription recipe);
		int GetHighestLevelCompleted (CampaignList campaign);
		int GetCurrentLevel (CampaignList campaign);
		bool IsCampaignCompleted (CampaignList campaign);
		CampaignDescription GetLastCampaignChunk();
		CampaignDescription GetCurrentCampaignChunk();
		int GetLastCampaignChunkIndex();
		int GetCurrentCampaignChunkIndex();
		CampaignDescription GetCampaignChunkForIndex(int index);
		int GetIndexForCampaignChunk(CampaignDescription campaign);
		bool IsCampaignChunkLocked(CampaignDescription campaign);
		bool IsCampaignChunkLocked(int chunkIndex);
		bool HasCompletedLevelForEvent(string eventName, LevelDescription level);
		/// <summary>
		/// Both index lookups take errorIfMissing, which is true when the caller leaves it out.
		/// </summary>
		int GetDisplayIndexFromDescription(LevelDescription desiredLevel, bool errorIfMissing = true);
		int IndexFromDescription(LevelDescription desiredLevel, bool errorIfMissing = true);
		LevelDescription DescriptionFromIndex(int index);
		void NextLevelFromWin(LevelDescription currentLevel);
		void MapFromEndOfLevel(bool won);
		void EnterLevel(LevelDescription level);
		void RetryLevel(LevelDescription level);
		int GetLastLevelPlayed();
		void PostInit();
		/// <summary>
		/// Two time-to-cost conversions exist side by side: one general, and one priced in keys.
		/// </summary>
		int GetCostForTime (TimeSpan timeSpan);
		int GetKeyCostForTime (TimeSpan timeSpan);
		bool IsInfiniteLivesActiveThisGame ( );
		bool ArePostLevelSequencesActive ( );
	}
}
