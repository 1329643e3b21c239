/*
 * Keeps the local player's profile over records from GamePersistableManager, wrapped in progress,
 * inventory, counter and timed-item helpers, with the stats built on the counters. Nearly every
 * setter writes a ProfileData field and then calls OnDataChanged, and that call is how the change
 * reaches the saved record. Level results go to the progress record, and a win in a campaign with
 * a special event name also goes to the event progress. A purchase's items are granted only after
 * it succeeds, and each outcome reaches the caller's callback first and then the profile's
 * matching event.
 */
using System;
using System.Collections.Generic;
using Bejeweled.Content;
using Bejeweled.Persistence;

namespace Bejeweled.Meta
{
	/// <summary>
	/// The local player's profile over its saved data (loaded through GamePersistableManager):
	/// inventory, counters and the stats computed from them, timed items, level progress and settings.
	/// A purchase with an in-game currency is paid from the inventory; one for money goes to billing.
	/// </summary>
	public class BasicPlayerProfile : IPlayerProfile
	{
		public readonly ProfileData ProfileData;
		readonly LevelProgress Progress;
		readonly PlayerInventory Inventory;
		readonly StatCounters Counters;
		readonly PlayerStats Stats;
		readonly Temporals Temporals;

		public event Action<string> OnRecentlyUnlockedCharmsUpdated;
		public event OnOfferDelegate OnMTXSuccess;
		public event OnMTXErrorDelegate OnMTXFailed;
		public event OnOfferDelegate OnMTXDeferred;

		public BasicPlayerProfile(IHeartbeatProvider heartbeatProvider)
		{
			// The counters and the timed items are given this profile before the constructor ends;
			// the fields above them (progress, inventory and event progress) are already set, but
			// Temporals is not yet set while StatCounters is being built.
			ProfileData = GamePersistableManager.Get<ProfileData>();
			Progress = new LevelProgress(GamePersistableManager.Get<LevelProgressData>());
			Inventory = new PlayerInventory(GamePersistableManager.Get<InventoryData>());
			EventProgress = GamePersistableManager.Get<EventProgress>();
			Counters = new StatCounters(this);
			Stats = new PlayerStats(Counters);
			Temporals = new Temporals(heartbeatProvider, this);
		}

		/// <summary>
		/// The inventory, the event progress and the ProfileData settings and crafts are left
		/// untouched.
		/// </summary>
		public void Reset()
		{
			Progress.Reset();
			Counters.Reset();
			Temporals.ClearAll();
		}

		public void WinLevel(CampaignList campaign, LevelDescription description, int index, int score)
		{
			// Without awarded stars, they are derived from the score by the level's own
			// GetStarsEarned.
			WinLevel(campaign, description, index, score, description.GetStarsEarned(score));
		}

		/// <summary>
		/// A win with the stars the game awarded.
		/// </summary>
		public void WinLevel(CampaignList campaign, LevelDescription description, int index, int score, int stars)
		{
			Progress.OnWonLevel(description.SceneFilename, index, score, stars, description.levelType);
			// Level progress is keyed by the scene file name, while event progress is keyed by the
			// level's asset name. A null campaign or one without a special event name records
			// nothing there.
			if (campaign != null && !string.IsNullOrEmpty(campaign.SpecialEventName))
			{
				EventProgress.CompleteLevel(campaign.SpecialEventName, description.name);
			}
		}

		/// <summary>
		/// The campaign does not take part in a loss; only the level's progress changes.
		/// </summary>
		public void LoseLevel(CampaignList campaign, LevelDescription description, int index)
		{
			Progress.OnLoseLevel(description.SceneFilename, index, description.levelType);
		}

		public void QuitLevel(CampaignList campaign, LevelDescription description, int index)
		{
			Progress.OnQuitLevel(description.SceneFilename, index, description.levelType);
		}

		public void EnterLevel(LevelDescription description)
		{
			// LastLevel follows every level entered, but LastMapLevel follows only campaign
			// levels, so after a daily challenge the map can still return to the last campaign
			// level. One OnDataChanged covers both fields.
			ProfileData.LastLevel = description.name;
			if (description.levelType == Meta.LevelType.Campaign)
			{
				ProfileData.LastMapLevel = description.name;
			}
			ProfileData.OnDataChanged();
			// The session counters are reset before the progress record sees the entry.
			Counters.ResetGameSession();
			Progress.OnEnterLevel(description);
		}

		public string LastLevel { get { return ProfileData.LastLevel; } }
		public string LastMapLevel { get { return ProfileData.LastMapLevel; } }
		public EventProgress EventProgress { get; private set; }

		public LevelProgress GetLevelProgress() { return Progress; }
		public IPlayerInventory GetInventory() { return Inventory; }
		public IPlayerTemporals GetTemporals() { return Temporals; }
		public IPlayerCounters GetCounters() { return Counters; }
		public IPlayerStats GetStats() { return Stats; }
		public ILootAwarder GetLootAwarder() { return null; }

		public string LifeStartTime
		{
			get { return ProfileData.LifeStartTime; }
			// The refill start is kept as a string; Metagame sets it to null when lives are full,
			// and that null is saved too.
			set { ProfileData.LifeStartTime = value; ProfileData.OnDataChanged(); }
		}

		public MTXDecider.PurchaseResultType PurchaseOffer(IOffer offer, OnOfferDelegate onPurchaseAccepted, OnMTXErrorDelegate onPurchaseRejected, OnOfferDelegate onPurchaseDeferred)
		{
			// An offer for money is sold by the store; its items are granted once the store accepts it.
			if (offer.Currency() == null)
			{
				// The store path returns at once with Deferred; the real outcome arrives later
				// through one of the three callbacks. The offer's items are granted only in the
				// accepted callback, before anyone is told.
				MTX.GetManager().PurchaseOffer(offer.Key(),
					o => { GrantOfferItems(o); if (onPurchaseAccepted != null) onPurchaseAccepted(o); if (OnMTXSuccess != null) OnMTXSuccess(o); },
					(o, code) => { if (onPurchaseRejected != null) onPurchaseRejected(o, code); if (OnMTXFailed != null) OnMTXFailed(o, code); },
					o => { if (onPurchaseDeferred != null) onPurchaseDeferred(o); if (OnMTXDeferred != null) OnMTXDeferred(o); });
				return MTXDecider.PurchaseResultType.Deferred;
			}
			// The error code is 0 when the player lacks the currency.
			if (!CanPurchaseOffer(offer))
			{
				if (onPurchaseRejected != null) onPurchaseRejected(offer, 0);
				if (OnMTXFailed != null) OnMTXFailed(offer, 0);
				return MTXDecider.PurchaseResultType.Failed;
			}
			// The spend needs no callbacks because CanPurchaseOffer has just confirmed the
			// quantity.
			Inventory.SpendInventory(offer.Currency(), offer.Cost(), null, null);
			GrantOfferItems(offer);
			if (onPurchaseAccepted != null) onPurchaseAccepted(offer);
			if (OnMTXSuccess != null) OnMTXSuccess(offer);
			return MTXDecider.PurchaseResultType.Purchased;
		}

		public bool CanPurchaseOffer(IOffer offer)
		{
			// An offer without a currency is never purchasable here, so it can only be bought
			// through the store path above.
			return offer.Currency() != null && Inventory.CanSpendInventory(offer.Currency(), offer.Cost());
		}

		public void GrantOfferItems(IOffer offer)
		{
			// An item may implement more than one of these interfaces, and then each matching kind
			// is granted. For a timed item the count multiplies its default duration: a 30-minute
			// default with a count of 3 extends it by 90 minutes.
			foreach (var item in offer.Items())
			{
				var inventoryItem = item.Key as IInventoryItem;
				var temporalItem = item.Key as ITemporalItem;
				var unlockable = item.Key as IUnlockableItem;
				if (inventoryItem != null) Inventory.AddInventory(inventoryItem, item.Value);
				if (temporalItem != null) Temporals.ExtendBy(temporalItem, TimeSpan.FromTicks(temporalItem.DefaultInitialDuration().Ticks * item.Value));
				if (unlockable != null) Inventory.Unlock(unlockable);
			}
		}

		public Dictionary<string, CraftData> GetActiveCrafts()
		{
			return (Dictionary<string, CraftData>)ProfileData.ActiveCrafts.GetInternalDictionary();
		}

		public void BeginCraft(int slot, DateTime time, string recipekey, TimeSpan duration)
		{
			// The slot number, turned into a string, is the key, and a new craft replaces whatever
			// that slot held. The times are saved as ticks.
			ProfileData.ActiveCrafts[slot.ToString()] = new CraftData { Recipe = recipekey, StartTime = time.Ticks, Duration = duration.Ticks };
			ProfileData.OnDataChanged();
		}

		public void ChangeCraftStartTime(int slot, DateTime newStartTime)
		{
			CraftData craft;
			// A slot with no saved craft is ignored and nothing is saved.
			if (ProfileData.ActiveCrafts.TryGetValue(slot.ToString(), out craft))
			{
				craft.StartTime = newStartTime.Ticks;
				ProfileData.OnDataChanged();
			}
		}

		public void CompleteCraft(int slot)
		{
			CraftData craft;
			if (ProfileData.ActiveCrafts.TryGetValue(slot.ToString(), out craft))
			{
				craft.Complete = true;
				ProfileData.OnDataChanged();
			}
		}

		public void EndCraft(int slot)
		{
			// OnDataChanged runs even when the slot held nothing.
			ProfileData.ActiveCrafts.Remove(slot.ToString());
			ProfileData.OnDataChanged();
		}

		public void SetMusicVolume(float volume) { ProfileData.MusicVolume = volume; ProfileData.OnDataChanged(); }
		public float GetMusicVolume() { return ProfileData.MusicVolume; }
		public void SetSFXVolume(float volume) { ProfileData.SFXVolume = volume; ProfileData.OnDataChanged(); }
		public float GetSFXVolume() { return ProfileData.SFXVolume; }
		public void SetVoiceVolume(float volume) { ProfileData.VoiceVolume = volume; ProfileData.OnDataChanged(); }
		public float GetVoiceVolume() { return ProfileData.VoiceVolume; }

		public void SetLivesNote(bool active) { ProfileData.LivesNote = active; ProfileData.OnDataChanged(); }
		public bool GetLivesNote() { return ProfileData.LivesNote; }
		public void SetCraftingNote(bool active) { ProfileData.CraftingNote = active; ProfileData.OnDataChanged(); }
		public bool GetCraftingNote() { return ProfileData.CraftingNote; }
		public void SetChickenNote(bool active) { ProfileData.ChickenNote = active; ProfileData.OnDataChanged(); }
		public bool GetChickenNote() { return ProfileData.ChickenNote; }
		public void SetDailyChallengesNote(bool active) { ProfileData.DailyChallengesNote = active; ProfileData.OnDataChanged(); }
		public bool GetDailyChallengesNote() { return ProfileData.DailyChallengesNote; }
		public void SetTreasureChestNote(bool active) { ProfileData.TreasureChestNote = active; ProfileData.OnDataChanged(); }
		public bool GetTreasureChestNote() { return ProfileData.TreasureChestNote; }
		public void SetHasMovedClouds(bool hasMoved) { ProfileData.HasMovedClouds = hasMoved; ProfileData.OnDataChanged(); }
		public bool GetHasMovedClouds() { return ProfileData.HasMovedClouds; }

		public void SetGovID(string id) { ProfileData.GovID = id; ProfileData.OnDataChanged(); }
		public string GetGovID() { return ProfileData.GovID; }
		public bool GetHasOptedOut() { return false; }

		public List<string> GetRecentlyUsedCharms() { return ProfileData.RecentlyUsedCharms; }

		public void AddRecentlyUsedCharms(List<string> newCharms)
		{
			// New charms move to the front in their given order, and any older copies of them are
			// dropped first. Example: [A, B, C] with [C, D] gives [A, B] and then [C, D, A, B].
			// The list has no length limit here.
			ProfileData.RecentlyUsedCharms.RemoveAll(newCharms.Contains);
			ProfileData.RecentlyUsedCharms.InsertRange(0, newCharms);
			ProfileData.OnDataChanged();
		}

		public bool IsCharmRecentlyUnlocked(string charm) { return ProfileData.RecentlyUnlockedCharms.Contains(charm); }

		public void AddRecentlyUnlockedCharm(string charm)
		{
			// A charm is stored once, and listeners are told only when the list actually changed.
			if (!IsCharmRecentlyUnlocked(charm))
			{
				ProfileData.RecentlyUnlockedCharms.Add(charm);
				CharmsUpdated(charm);
			}
		}

		public void RemoveRecentlyUnlockedCharm(string charm)
		{
			// Remove is true only when the charm was present, so removing an absent charm is
			// silent.
			if (ProfileData.RecentlyUnlockedCharms.Remove(charm))
			{
				CharmsUpdated(charm);
			}
		}

		public List<string> GetRecentlyUnlockedCharms() { return ProfileData.RecentlyUnlockedCharms; }

		void CharmsUpdated(string charm)
		{
			// The data is marked changed before listeners hear of the charm.
			ProfileData.OnDataChanged();
			if (OnRecentlyUnlockedCharmsUpdated != null)
			{
				OnRecentlyUnlockedCharmsUpdated(charm);
			}
		}
	}
}
