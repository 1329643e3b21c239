/*
 * Connects the game state's level events to the player profile, runs the post-level sequence on
 * the map, and keeps lives refilling over time. Entering gameplay records the level and whether
 * unlimited lives were on. A finalized score builds a pending post-level record and reports the
 * win or loss to the profile. When the map finishes loading, that record drives a treasure-chest
 * roll and the transition steps, and is then cleared. Saved crafts are reloaded into the labs at
 * construction, and each lab event writes back to the profile by slot. Lives refill lazily: every
 * LifeCheck turns the time since a saved start into lives and moves that start forward.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Bejeweled.Content;
using Bejeweled.Crafting;

namespace Bejeweled.Meta
{
	/// <summary>
	/// The metagame: the campaign the player goes through and the levels' results (reported by the
	/// game state) recorded in the profile; the lives that entering a level costs, refilled one per
	/// MinutesPerLife; crafting time and its price.
	/// </summary>
	public class Metagame : IMetagame, ILifeGate, ISagaMapProgression
	{
		protected readonly MetagameDescription TheDescription;
		protected readonly IPlayerProfile Profile;
		readonly IGameStateProvider GameState;
		readonly CraftingLaboratory CraftingLaboratory;
		/// <summary>
		/// Set on entering any level and never cleared.
		/// </summary>
		bool PlayedAnyLevel;
		/// <summary>
		/// Read once at level entry, so timed unlimited lives that run out during a level still
		/// count for that game.
		/// </summary>
		bool InfiniteLivesThisGame;
		// The level played last, until the map shows the way on from it; the step showing it.
		PostLevelTransitionState.StateData PendingPostLevel;
		/// <summary>
		/// The step now running, or null when none is running. Aborting sets it to null, and the
		/// running coroutine sees that and stops.
		/// </summary>
		PostLevelTransitionState PostLevelTransition;

		public event OnLivesUpdatedDelegate OnLivesUpdated;

		public Metagame(IGameStateProvider gameState, IPlayerProfile profile, CraftingLaboratory craftingLaboratory, Platform.IPlatform platform, IEventManager eventManager, MetagameDescription description)
		{
			GameState = gameState;
			Profile = profile;
			CraftingLaboratory = craftingLaboratory;
			TheDescription = description;
			// The main campaign is initialized before it becomes the active one.
			TheDescription.MainCampaign.Initialize();
			ActiveCampaign = MainCampaign;
			GameState.OnGameplayEnter += HandleGameplayEnter;
			GameState.OnScoreFinalized += HandleScoreFinalized;
			GameState.OnBoardBeginGame += HandleBoardBeginGame;
			eventManager.RegisterListenerForEvent<Events.MapLoadedComplete>(HandleMapLoadedComplete);
			LoadCrafts();
		}

		// The labs go on with the crafts the profile saved, and the profile keeps what each lab does.
		void LoadCrafts()
		{
			foreach (KeyValuePair<string, CraftData> craft in Profile.GetActiveCrafts())
			{
				// The key is the slot number as a string, parsed back to index the labs. Start
				// times are rebuilt as UTC ticks.
				CraftingLaboratory.Labs[int.Parse(craft.Key)].Load(Recipes.FromKey(craft.Value.Recipe), new DateTime(craft.Value.StartTime, DateTimeKind.Utc), TimeSpan.FromTicks(craft.Value.Duration), craft.Value.Complete);
			}
			// The profile handlers are attached only after the saved crafts are loaded.
			CraftingLaboratory.OnCraftStarted += (lab, recipe) => Profile.BeginCraft(Slot(lab), lab.TimeStarted(), recipe.Key(), lab.TimeTotal());
			CraftingLaboratory.OnCraftStartTimeChanged += (lab, recipe) => Profile.ChangeCraftStartTime(Slot(lab), lab.TimeStarted());
			CraftingLaboratory.OnCraftFinished += (lab, recipe) => Profile.CompleteCraft(Slot(lab));
			CraftingLaboratory.OnCraftRedeemed += (lab, recipe) => Profile.EndCraft(Slot(lab));
		}

		static int Slot(ICraftLab lab)
		{
			// Slots come from the concrete lab type; any other ICraftLab makes this cast throw
			// InvalidCastException.
			return ((CraftingLaboratory.CraftLab)lab).Slot;
		}

		void HandleGameplayEnter(LevelDescription level)
		{
			PlayedAnyLevel = true;
			// A level entered without a finished result leaves no post-level record from an
			// earlier level.
			PendingPostLevel = null;
			InfiniteLivesThisGame = Profile.GetTemporals().IsActive(TemporalItems.InfiniteLives);
			Profile.EnterLevel(level);
		}

		// The first-time experience due in the chunk of the level in play begins with its board; a level
		// outside the campaign (the daily challenge) has none.
		void HandleBoardBeginGame()
		{
			int index = IndexFromDescription(GameState.Level, false);
			if (index >= 0) TheDescription.MainCampaign.GetCampaignForLevelIndex(index).TriggerFUE();
		}

		void HandleScoreFinalized(bool win, int score, int stars)
		{
			LevelDescription level = GameState.Level;
			int index = IndexFromDescription(level, false);
			var basicProfile = Profile as BasicPlayerProfile;
			// firstTime is read before the win is recorded below, so it reflects only earlier
			// wins. The next node is simply the following index.
			PendingPostLevel = new PostLevelTransitionState.StateData { level = level, won = win, firstTime = win && !Profile.GetLevelProgress().HasWonLevel(level.SceneFilename), lastNodeIndex = index, nextNodeIndex = index + 1 };
			if (!win)
			{
				// A profile of the basic type keeps the stars the game awarded, while any other
				// profile recomputes them from the score.
				Profile.LoseLevel(ActiveCampaign, level, index);
			}
			else if (basicProfile != null)
			{
				basicProfile.WinLevel(ActiveCampaign, level, index, score, stars);
			}
			else
			{
				Profile.WinLevel(ActiveCampaign, level, index, score);
			}
		}

		public MetagameDescription Description() { return TheDescription; }
		public ILootAwarder LootAwarder() { return Profile.GetLootAwarder(); }
		public CampaignList ActiveCampaign { get; protected set; }
		public CampaignList MainCampaign { get { return TheDescription.MainCampaign; } }
		public bool AreWeOnTheMainCampaign() { return ActiveCampaign == MainCampaign; }
		public ICraftLabs CraftingLabs() { return CraftingLaboratory; }

		public TimeSpan CurrentTimeToCraft(RecipeDescription recipe)
		{
			// For example, a recipe of 1 hour, 30 minutes and 0 seconds takes 90 minutes.
			return new TimeSpan(recipe.CraftDurationHours, recipe.CraftDurationMinutes, recipe.CraftDurationSeconds);
		}

		public string CurrentTimeToCraftString(RecipeDescription recipe)
		{
			return App.Localizer.GetTimeString(CurrentTimeToCraft(recipe));
		}

		public int GetHighestLevelCompleted(CampaignList campaign)
		{
			return Profile.GetLevelProgress().GetHighestLevelCompleted(campaign);
		}

		public int GetCurrentLevel(CampaignList campaign)
		{
			// This is the level after the highest completed, capped at the last index. With 10
			// levels, a highest of 4 gives 5, and a highest of 9 stays at 9.
			return Math.Min(GetHighestLevelCompleted(campaign) + 1, campaign.AllLevelDescriptions.Count - 1);
		}

		public bool IsCampaignCompleted(CampaignList campaign)
		{
			// The campaign counts as completed only when the highest completed level is the last
			// index.
			return GetHighestLevelCompleted(campaign) == campaign.AllLevelDescriptions.Count - 1;
		}

		public CampaignDescription GetLastCampaignChunk() { return ActiveCampaign.GetCampaignForIndex(GetLastCampaignChunkIndex()); }
		public CampaignDescription GetCurrentCampaignChunk() { return ActiveCampaign.GetCampaignForIndex(GetCurrentCampaignChunkIndex()); }
		public int GetLastCampaignChunkIndex() { return ActiveCampaign.Count - 1; }
		public int GetCurrentCampaignChunkIndex() { return ActiveCampaign.GetCampaignIndexForLevelIndex(GetCurrentLevel(ActiveCampaign)); }
		public CampaignDescription GetCampaignChunkForIndex(int index) { return ActiveCampaign.GetCampaignForIndex(index); }
		public int GetIndexForCampaignChunk(CampaignDescription campaign) { return ActiveCampaign.GetIndexForCampaign(campaign); }

		public bool IsCampaignChunkLocked(CampaignDescription campaign)
		{
			// A chunk is locked while its first level lies past the current level: with the
			// current level at 5, a chunk starting at 6 is locked and one starting at 5 is open.
			return campaign.GetStartingLevelIndex() > GetCurrentLevel(ActiveCampaign);
		}

		public bool IsCampaignChunkLocked(int chunkIndex)
		{
			return IsCampaignChunkLocked(GetCampaignChunkForIndex(chunkIndex));
		}

		public bool HasCompletedLevelForEvent(string eventName, LevelDescription level)
		{
			return Profile.EventProgress.HasCompletedLevel(eventName, level.name);
		}

		public int GetDisplayIndexFromDescription(LevelDescription desiredLevel, bool errorIfMissing = true)
		{
			return ActiveCampaign.GetDisplayIndexFromLevelDescription(desiredLevel, errorIfMissing);
		}

		public int IndexFromDescription(LevelDescription desiredLevel, bool errorIfMissing = true)
		{
			return IndexFromDescription(desiredLevel);
		}

		/// <summary>
		/// Subclasses can redirect the lookup, and the overload taking errorIfMissing passes
		/// through to this one.
		/// </summary>
		public virtual int IndexFromDescription(LevelDescription desiredLevel)
		{
			return ActiveCampaign.IndexFromLevelDescription(desiredLevel, true);
		}

		public virtual LevelDescription DescriptionFromIndex(int index)
		{
			return ActiveCampaign.LevelDescriptionFromIndex(index);
		}

		public virtual void NextLevelFromWin(LevelDescription currentLevel)
		{
			// When the lookup gives null for the following index, the win goes back to the map
			// instead.
			LevelDescription next = DescriptionFromIndex(IndexFromDescription(currentLevel) + 1);
			if (next != null)
			{
				EnterLevel(next);
			}
			else
			{
				MapFromEndOfLevel(true);
			}
		}

		public virtual void MapFromEndOfLevel(bool won)
		{
			App.SceneNavigator.GoToMap();
		}

		public virtual void EnterLevel(LevelDescription level)
		{
			App.SceneNavigator.GoToLevel(level);
		}

		public virtual void RetryLevel(LevelDescription level)
		{
			EnterLevel(level);
		}

		public int GetLastLevelPlayed()
		{
			// The result is -1 when no level has been entered, and the lookup is asked not to fail
			// when the saved key is not in the active campaign.
			return Profile.LastLevel == null ? -1 : ActiveCampaign.IndexFromKey(Profile.LastLevel, false);
		}

		public virtual void PostInit()
		{
		}

		public virtual bool ShouldShowCraftingUI()
		{
			return true;
		}

		public int GetCostForTime(TimeSpan timeSpan)
		{
			// The cost rounds up to a whole coin: 20 minutes at 10 coins an hour is 3.33 and costs
			// 4.
			return (int)Math.Ceiling(timeSpan.TotalHours * TheDescription.CoinsPerHour);
		}

		public int GetKeyCostForTime(TimeSpan timeSpan)
		{
			// Keys also round up, and they are clamped at zero.
			return Math.Max(0, (int)Math.Ceiling(timeSpan.TotalHours * TheDescription.KeysPerHour));
		}

		public bool IsInfiniteLivesActiveThisGame() { return InfiniteLivesThisGame; }
		public bool ArePostLevelSequencesActive() { return PostLevelTransition != null; }
		public bool HasPlayedAnyLevelSinceStartup() { return PlayedAnyLevel; }

		public void AbortPostLevelTransitions()
		{
			if (PostLevelTransition != null)
			{
				// Clearing the field after Abort is what makes RunPostLevelTransitions stop once
				// the current step returns.
				PostLevelTransition.Abort();
				PostLevelTransition = null;
			}
		}

		// Back on the map after a level, a won level rolls for a treasure chest, the map scrolls on to
		// the next level, then shows the constellations if there are new stars in them.
		void HandleMapLoadedComplete(Events.MapLoadedComplete e)
		{
			// Only a level result waiting from HandleScoreFinalized starts the sequence. The stars
			// for the chest roll are read from the saved progress, which the win has already
			// updated.
			if (PendingPostLevel != null)
			{
				if (PendingPostLevel.won)
				{
					LevelDescription level = PendingPostLevel.level;
					Saga.SagaMap.Instance.RollForTreasureChest(Profile.GetLevelProgress().GetStarsEarnedForLevel(level.SceneFilename), level, PendingPostLevel.firstTime, null);
				}
				Saga.SagaMap.Instance.StartCoroutine(RunPostLevelTransitions(PendingPostLevel, new PostLevelScrollToNextLevel(), new PostLevelShowConstellation()));
				// The record is cleared so a later map load does not replay it.
				PendingPostLevel = null;
			}
		}

		IEnumerator RunPostLevelTransitions(PostLevelTransitionState.StateData data, params PostLevelTransitionState[] transitions)
		{
			foreach (PostLevelTransitionState transition in transitions)
			{
				// Each step becomes the current one before it runs. When the field no longer holds
				// it afterwards, because of an abort or another run, this coroutine stops without
				// touching the field.
				PostLevelTransition = transition;
				yield return transition.Run(data);
				if (PostLevelTransition != transition)
				{
					yield break;
				}
			}
			PostLevelTransition = null;
		}

		public void AutoScrollToNextLevel(int nodeIndex, bool firstTime, Action onComplete)
		{
			Saga.SagaMap.Instance.AutoScrollMapToNode(nodeIndex, onComplete);
		}

		#region ISagaMapProgression

		public List<LevelDescription> LevelsInCampaign { get { return ActiveCampaign.AllLevelDescriptions; } }

		/// <summary>
		/// The levels of the daily challenge campaign that started last, by its start date.
		/// </summary>
		public List<LevelDescription> LevelsinDailyChallengeCampaign
		{
			get
			{
				// The dates compare as local calendar days. The latest start not after today wins,
				// and on equal dates the later entry in the list wins. Example: with starts on the
				// 1st and the 10th and today on the 12th, the 10th is chosen. When nothing has
				// started, the list is empty.
				DateTime today = App.Instance.Platform.TimeOfDayClock.CurrentTime.ToLocalTime().Date;
				CampaignDescription current = null;
				DateTime currentStart = DateTime.MinValue;
				foreach (var challenge in TheDescription.DailyChallengeCampaigns)
				{
					var start = new DateTime(challenge.startDate.year, challenge.startDate.month, challenge.startDate.day);
					if (start <= today && start >= currentStart)
					{
						current = challenge.campaign;
						currentStart = start;
					}
				}
				return current != null ? current.LevelDescriptions : new List<LevelDescription>();
			}
		}

		#endregion

		#region ILifeGate

		/// <summary>
		/// For example, 30 minutes per life means one life comes back for each full 30 minutes.
		/// </summary>
		TimeSpan TimePerLife { get { return TimeSpan.FromMinutes(TheDescription.MinutesPerLife); } }
		public int MaxLives { get { return InventoryItems.Life.MaximumAllowed(); } }
		public int CurrentLives { get { return PlayerInventory().QuantityInInventory(InventoryItems.Life); } }
		public IPlayerInventory PlayerInventory() { return Profile.GetInventory(); }

		public bool LivesFull(bool forUserDisplay = false)
		{
			TimeSpan untilNext;
			return LifeCheck(out untilNext, forUserDisplay) >= MaxLives;
		}

		public bool LivesEmpty(bool forUserDisplay = false)
		{
			TimeSpan untilNext;
			return LifeCheck(out untilNext, forUserDisplay) <= 0;
		}

		/// <summary>
		/// Adds the lives refilled since the refill began, and gives the time until the next one.
		/// </summary>
		public int LifeCheck(out TimeSpan timeUntilNextLife, bool forUserDisplay = false)
		{
			timeUntilNextLife = TimeSpan.Zero;
			// With full lives, the refill clock is cleared, so the next refill counts from the
			// moment a life is spent.
			if (CurrentLives >= MaxLives)
			{
				if (Profile.LifeStartTime != null)
				{
					Profile.LifeStartTime = null;
				}
				return CurrentLives;
			}
			DateTime now = App.Instance.Platform.TimeOfDayClock.CurrentTime;
			// An empty start means the refill begins now, and a start that cannot be parsed also
			// falls back to now.
			if (string.IsNullOrEmpty(Profile.LifeStartTime))
			{
				Profile.LifeStartTime = now.ToString();
			}
			DateTime start = BejUtil.TryParseStringAsDateTime(Profile.LifeStartTime, now);
			// Only whole periods count. With 30 minutes a life, a start at 10:00 and now at 11:15,
			// two lives are added, the start moves to 11:00, and the next life is 15 minutes away.
			// A clock earlier than the start gives no lives.
			int refilled = (int)((now - start).Ticks / TimePerLife.Ticks);
			if (refilled > 0)
			{
				GainLife(refilled);
				start += TimeSpan.FromTicks(TimePerLife.Ticks * refilled);
				Profile.LifeStartTime = start.ToString();
			}
			if (CurrentLives < MaxLives)
			{
				timeUntilNextLife = start + TimePerLife - now;
				return CurrentLives;
			}
			// Lives reached the maximum, so the call runs again, clears the start in the full
			// branch and leaves the wait at zero.
			return LifeCheck(out timeUntilNextLife, forUserDisplay);
		}

		public void LifeCheckTillFull(out TimeSpan timeUntilLivesFull)
		{
			TimeSpan untilNext;
			int lives = LifeCheck(out untilNext);
			// The wait is the time to the next life plus a full period for each further missing
			// life. With 5 lives allowed, 2 held, 10 minutes to the next and 30 a life, that is 10
			// + 30 × 2 = 70 minutes.
			timeUntilLivesFull = lives >= MaxLives ? TimeSpan.Zero : untilNext + TimeSpan.FromTicks(TimePerLife.Ticks * (MaxLives - lives - 1));
		}

		public int GainLife(int lifeCount = 1)
		{
			// Lives are added only up to the free room, so a refill never goes above the maximum,
			// and nothing is added when lives are already at or above it. Listeners are told even
			// when nothing was added.
			int lives = PlayerInventory().AddInventory(InventoryItems.Life, Math.Min(lifeCount, Math.Max(0, MaxLives - CurrentLives)));
			if (OnLivesUpdated != null)
			{
				OnLivesUpdated(lives);
			}
			return lives;
		}

		/// <summary>
		/// Spends a life (none while unlimited lives are on); the refill begins when the lives are not full.
		/// </summary>
		public void SpendLife(InventorySpendDelegate onSuccess, InventorySpendDelegate onFail)
		{
			// While unlimited lives are on, success is reported without touching the inventory or
			// the refill clock.
			if (Profile.GetTemporals().IsActive(TemporalItems.InfiniteLives))
			{
				onSuccess();
				return;
			}
			TimeSpan untilNext;
			// Lives already due are added first. At full lives this also clears the old start, so
			// the refill after the spend counts from now.
			LifeCheck(out untilNext);
			PlayerInventory().SpendInventory(InventoryItems.Life, () => {
				// After the spend, this starts the refill clock when it is not already running.
				LifeCheck(out untilNext);
				if (OnLivesUpdated != null)
				{
					OnLivesUpdated(CurrentLives);
				}
				onSuccess();
			}, onFail);
		}

		#endregion
	}
}
