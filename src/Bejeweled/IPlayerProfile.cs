/*
 * Declares the persisted player record: level results per campaign, the last levels played,
 * progress, and access to inventory, timers, counters, stats and loot. It also holds purchases and
 * their MTX events, craft slots, audio volumes, notification flags, a government ID with an
 * opt-out flag, and charm lists.
 */
using System;
using System.Collections.Generic;
using Bejeweled.Content;

namespace Bejeweled
{
	public interface IPlayerProfile
	{
		void Reset();
		/// <summary>
		/// WinLevel takes a score and LoseLevel and QuitLevel do not; all three identify the level
		/// by campaign, description and index.
		/// </summary>
		void WinLevel (CampaignList campaign, LevelDescription description, int index, int score);
		void LoseLevel (CampaignList campaign, LevelDescription description, int index);
		void QuitLevel (CampaignList campaign, LevelDescription description, int index);
		string LastLevel { get; }
		string LastMapLevel { get; }

		Bejeweled.Persistence.EventProgress EventProgress { get; }
		Bejeweled.Persistence.LevelProgress GetLevelProgress();
		IPlayerInventory GetInventory();
		IPlayerTemporals GetTemporals();
		IPlayerCounters GetCounters();
		IPlayerStats GetStats();
		ILootAwarder GetLootAwarder();
		string LifeStartTime { get; set; }
		
		event OnOfferDelegate OnMTXSuccess;
		event OnMTXErrorDelegate OnMTXFailed;
		event OnOfferDelegate OnMTXDeferred;

		/// <summary>
		/// PurchaseOffer both returns an MTXDecider.PurchaseResultType and takes accepted, rejected
		/// and deferred callbacks, next to the profile-wide OnMTX events declared above.
		/// </summary>
		MTXDecider.PurchaseResultType PurchaseOffer(IOffer offer, OnOfferDelegate onPurchaseAccepted, OnMTXErrorDelegate onPurchaseRejected, OnOfferDelegate onPurchaseDeferred);
		bool CanPurchaseOffer(IOffer offer);
		void GrantOfferItems(IOffer offer);
		Dictionary<string, CraftData> GetActiveCrafts();
		/// <summary>
		/// Crafts are tracked per integer slot. BeginCraft records the start time, recipe key and
		/// duration, and ChangeCraftStartTime moves that start. CompleteCraft and EndCraft take
		/// only the slot.
		/// </summary>
		void BeginCraft(int slot, DateTime time, string recipekey, TimeSpan duration);
		void ChangeCraftStartTime(int slot, DateTime newStartTime);
		void CompleteCraft(int slot);
		void EndCraft(int slot);
		void EnterLevel (LevelDescription description);

		void SetMusicVolume(float volume);
		float GetMusicVolume();
		void SetSFXVolume(float volume);
		float GetSFXVolume();
		void SetVoiceVolume(float volume);
		float GetVoiceVolume();

		void SetLivesNote(bool active);
		bool GetLivesNote();

		void SetCraftingNote(bool active);
		bool GetCraftingNote();

		void SetChickenNote(bool active);
		bool GetChickenNote();

		void SetDailyChallengesNote(bool active);
		bool GetDailyChallengesNote();

		void SetTreasureChestNote(bool active);
		bool GetTreasureChestNote();

		void SetHasMovedClouds(bool hasMoved);
		bool GetHasMovedClouds();

		void SetGovID(string id);
		string GetGovID();
		bool GetHasOptedOut();

		List<string> GetRecentlyUsedCharms();
		void AddRecentlyUsedCharms(List<string> newCharms);

		/// <summary>
		/// Recently used charms are added as a whole list, while recently unlocked charms are
		/// checked, added and removed one name at a time.
		/// </summary>
		bool IsCharmRecentlyUnlocked(string charm);
		void AddRecentlyUnlockedCharm(string charm);
		void RemoveRecentlyUnlockedCharm(string charm);
		List<string> GetRecentlyUnlockedCharms();
	}
}
