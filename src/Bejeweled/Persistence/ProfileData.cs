/*
 * Keeps the profile's saved fields and moves its five persistable dictionaries between live form
 * and lists. PlayerLuck's setter and SetCounterValue call OnDataChanged; direct writes to the
 * public fields do not.
 */
using System;
using System.Collections.Generic;
using Bejeweled.Meta;

namespace Bejeweled.Persistence
{
	/// <summary>
	/// The player profile's saved data: counters, timed items, luck, settings, recent charms, the
	/// constellations' stars and level overrides, and the achievement tiers claimed.
	/// </summary>
	public class ProfileData : Persistable<ProfileData>, ILuckValue
	{
		public PersistableIntDictionary Counters = new PersistableIntDictionary();
		public PersistableStringDictionary TemporalMap = new PersistableStringDictionary();
		public PersistableCraftDataDictionary ActiveCrafts = new PersistableCraftDataDictionary();
		/// <summary>
		/// A new profile starts with a luck of 500. PlayerLuck reads and writes this field for the
		/// ILuckValue interface.
		/// </summary>
		public float Luck = 500f;
		public string LastLevel;
		public string LastMapLevel;
		public string LifeStartTime;
		public string GovID;
		public float MusicVolume = 1f;
		public float SFXVolume = 1f;
		public float VoiceVolume = 1f;
		public bool LivesNote = true;
		public bool CraftingNote = true;
		public bool ChickenNote = true;
		public bool DailyChallengesNote = true;
		public bool TreasureChestNote = true;
		public bool HasMovedClouds;
		public List<string> RecentlyUsedCharms = new List<string>();
		public List<string> RecentlyUnlockedCharms = new List<string>();
		public int ConstellationStars;
		public int ConstellationStarsShown;
		public PersistableStringDictionary LevelOverrides = new PersistableStringDictionary();
		public PersistableIntDictionary AchievementTiersClaimed = new PersistableIntDictionary();

		public float PlayerLuck
		{
			get { return Luck; }
			set { Luck = value; OnDataChanged(); }
		}

		/// <summary>
		/// For a missing key it stores 0 and returns what TryGetValue gave out, which is 0 under
		/// the standard TryGetValue contract. Unlike SetCounterValue, it does not call
		/// OnDataChanged.
		/// </summary>
		public int GetOrCreateCounterValue(string key)
		{
			int value;
			if (!Counters.TryGetValue(key, out value))
			{
				Counters[key] = 0;
			}
			return value;
		}

		public void SetCounterValue(string key, int value)
		{
			Counters[key] = value;
			OnDataChanged();
		}

		/// <summary>
		/// Covers the same five dictionaries in the same order as WriteDictionariesToLists.
		/// RecentlyUsedCharms and RecentlyUnlockedCharms are plain lists and take no step here.
		/// </summary>
		public override void ReadDictionariesFromLists()
		{
			Counters.ReadFromLists();
			TemporalMap.ReadFromLists();
			ActiveCrafts.ReadFromLists();
			LevelOverrides.ReadFromLists();
			AchievementTiersClaimed.ReadFromLists();
		}

		public override void WriteDictionariesToLists()
		{
			Counters.WriteToLists();
			TemporalMap.WriteToLists();
			ActiveCrafts.WriteToLists();
			LevelOverrides.WriteToLists();
			AchievementTiersClaimed.WriteToLists();
		}
	}
}
