/*
 * Constellations variant of the metagame. Newly won stars become pending constellation stars, and
 * the crafting and constellations UIs are gated on inventory unlocks. Before entering, retrying or
 * leaving a level, the player is sent to the boost-picking scene whenever earned boost unlocks
 * exceed used ones. Unlocking a boost that has a tutorial level overrides the next campaign slot,
 * and IndexFromDescription and DescriptionFromIndex then map between that slot and the tutorial
 * level.
 */
using System;
using UnityEngine;
using Bejeweled.Content;
using Bejeweled.Events;
using Bejeweled.Content.Proto.Constellations;

namespace Bejeweled.Meta.Proto.Constellations
{
	public	class	ConstellationsMetagame		:	Metagame
	{
		public int PendingLevel;

		public ConstellationsMetagame( IGameStateProvider gameState,
											IPlayerProfile profile,
											CraftingLaboratory craftingLaboratory,
											Platform.IPlatform platform,
											IEventManager eventManager,
											MetagameDescription metagameDescription)	
			: base( gameState, profile, craftingLaboratory, platform, eventManager, metagameDescription)
		{
			// The profile must be a ConstellationsPlayerProfile, because the cast throws for any
			// other type.
			ConstellationsPlayerProfile pp = (ConstellationsPlayerProfile)profile;
			pp.constellationsController.OnConstellationFilled += HandleOnConstellationFilled;
		}

		void HandleOnConstellationFilled(ConstellationDescription constellation)
		{
		}

		public override void PostInit()
		{
			base.PostInit();
			
			// Hook up the constellations event listeners
			App.Instance.EventManager.RegisterListenerForEvent<PlayerWonLevel>(OnPlayerWonLevel);
		}

		private void OnPlayerWonLevel(PlayerWonLevel eventData)
		{
			// Only positive awards are recorded. Stars are added as pending and then committed, in
			// that order.
			if (eventData.NewStarsAwarded > 0) {
                // NOTE: There's currently no path where we have the player profile here
				var pp = (ConstellationsPlayerProfile)App.Instance.LocalPlayer.Profile;
				pp.constellationsController.AddPendingStars(eventData.NewStarsAwarded);
				pp.constellationsController.Commit();
			}
		}
		
		public override bool ShouldShowCraftingUI()
		{
			var inventory = App.LocalPlayer.Profile.GetInventory();
			return inventory.IsUnlocked(ConstellationUnlockables.CraftingUnlock);
		}
		
		public bool ShouldShowConstellationsUI()
		{
			var inventory = App.LocalPlayer.Profile.GetInventory();
			return inventory.IsUnlocked(ConstellationUnlockables.ConstellationsFeatureUnlock);
		}

		public override void NextLevelFromWin(LevelDescription currentLevel)
		{
			var unlocksEarned = App.LocalPlayer.Profile.GetStats().Value( Stats.BoostUnlocksProfileMax);
			var unlocksUsed = App.LocalPlayer.Profile.GetStats().Value( Stats.BoostUnlocksUsedProfileMax);
			// A positive gap means at least one unlock is unspent. With 3 earned and 2 used the
			// boost scene loads; with 2 and 2 the base flow runs.
			if(unlocksEarned > unlocksUsed)
			{
				// This branch loads the scene directly and skips the base method entirely.
				UnityEngine.SceneManagement.SceneManager.LoadScene("PickABoostScene");
			}
			else
			{
				base.NextLevelFromWin( currentLevel);
			}
		}
		
		public override void MapFromEndOfLevel(bool won)
		{
			var unlocksEarned = App.LocalPlayer.Profile.GetStats().Value( Stats.BoostUnlocksProfileMax);
			var unlocksUsed = App.LocalPlayer.Profile.GetStats().Value( Stats.BoostUnlocksUsedProfileMax);
			if(unlocksEarned > unlocksUsed)
			{
				UnityEngine.SceneManagement.SceneManager.LoadScene("PickABoostScene");
			}
			else
			{
				base.MapFromEndOfLevel(won);
			}
		}
		
		public override void EnterLevel(LevelDescription level)
		{
			var unlocksEarned = App.LocalPlayer.Profile.GetStats().Value( Stats.BoostUnlocksProfileMax);
			var unlocksUsed = App.LocalPlayer.Profile.GetStats().Value( Stats.BoostUnlocksUsedProfileMax);
			// Same check as in NextLevelFromWin, so the requested level is not entered while an
			// unlock is unspent.
			if( unlocksEarned > unlocksUsed)
			{
				UnityEngine.SceneManagement.SceneManager.LoadScene("PickABoostScene");
			}
			else
			{
				base.EnterLevel(level);
			}
		}
		
		public override void RetryLevel(LevelDescription level)
		{
			var unlocksEarned = App.LocalPlayer.Profile.GetStats().Value( Stats.BoostUnlocksProfileMax);
			var unlocksUsed = App.LocalPlayer.Profile.GetStats().Value( Stats.BoostUnlocksUsedProfileMax);
			if( unlocksEarned > unlocksUsed)
			{
				UnityEngine.SceneManagement.SceneManager.LoadScene("PickABoostScene");
			}
			else
			{
				base.RetryLevel( level);
			}
		}
		
		/// <summary>
		/// Returns -1 for a null level. Otherwise an override index is used only if it falls inside
		/// the campaign's level list. For example, with 40 levels an override of 5 returns 5, while
		/// an override of 40 or -1 falls through to the base lookup.
		/// </summary>
		public override int IndexFromDescription(LevelDescription desiredLevel)
		{
			var pp = (ConstellationsPlayerProfile)App.Instance.LocalPlayer.Profile;
			
			if (desiredLevel == null) {
				return -1;
			}
			
			var ov = pp.levelOverrideController.LevelOverride(desiredLevel.name);
			if (ov >= 0 && ov < TheDescription.Campaign.LevelDescriptions.Count) {
				return ov;
			}
			return base.IndexFromDescription(desiredLevel);
		}
		
		public override LevelDescription DescriptionFromIndex(int index)
		{
			var pp = (ConstellationsPlayerProfile)App.Instance.LocalPlayer.Profile;
			
			// When the slot carries an override key, it is matched by name against every boost's
			// tutorial level. If no boost matches, the base description is used.
			var ovKey = pp.levelOverrideController.LevelOverrideKey(index);
			if (ovKey != null) {
				foreach(var boost in Boosts.All.AllItems) {
					if (boost._TutorialLevel != null && ovKey.Equals(boost._TutorialLevel.name)) {
						return boost._TutorialLevel;
					}
				}
			}
			return base.DescriptionFromIndex(index);
		}
		
		public void UnlockPlayerSelectedBoost(BoostDescription boost)
		{
			var pp = (ConstellationsPlayerProfile)App.Instance.LocalPlayer.Profile;
			
			pp.GetInventory().Unlock(boost);
			pp.GetCounters().Increment(Counters.BoostUnlocksUsed);
			
			// Override the next tutorial level
			if (boost._TutorialLevel != null) {
				// The override goes into the slot after the current level; a current level at
				// index 7 makes slot 8 the tutorial. If the current level can't be located (-1),
				// nothing is overridden.
				var index = IndexFromDescription(App.SceneNavigator.CurrentLevel);
				if (index >= 0) {
					pp.levelOverrideController.OverrideCampaignLevel(index + 1, boost._TutorialLevel.name);
				}
			}
		}
	}
}
