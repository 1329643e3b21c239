using System;
using Bejeweled.Content;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	public class PlayerTests
	{
		// A level played as the game reports it: entered, then won or lost, then scored.
		private static void Play(LevelDescription level, bool win, int score = 0, int stars = 0)
		{
			App.GameState.TriggerOnGameplayEnter(level);
			if (win) {
				App.GameState.NotifyGameWon();
			} else {
				App.GameState.NotifyGameLost(null);
			}
			App.GameState.NotifyGameScoringFinalized(win, score, stars);
			App.GameState.TriggerOnGameplayExit();
		}

		[Fact]
		public void TheProfilesSavedDataSurvivesARestartOnTheSameDataFolder()
		{
			GameRun.Start();
			string folder = Engine.PersistentDataPath;
			Play(App.LocalPlayer.Metagame.DescriptionFromIndex(0), true, 1200, 3);
			((ILifeGate)App.LocalPlayer.Metagame).SpendLife(() => { }, () => { });
			App.LocalPlayer.Profile.GetCounters().Increment(Counters.LevelsBeat, 2);
			Application.Quit();
			Engine.Run(1);

			GameRun.Start(3, 0, null, folder);
			IPlayerProfile profile = App.LocalPlayer.Profile;
			Assert.Equal(3, profile.GetLevelProgress().GetStarsEarnedForLevel("LEVEL_1_1"));
			Assert.Equal("LEVEL_1_1", profile.LastMapLevel);
			Assert.Equal(InventoryItems.Life.MaximumAllowed() - 1, ((ILifeGate)App.LocalPlayer.Metagame).CurrentLives);
			Assert.Equal(2, profile.GetCounters().GetProfileValue(Counters.LevelsBeat));
			Assert.Equal(0, profile.GetCounters().GetAppSessionValue(Counters.LevelsBeat));
		}

		[Fact]
		public void ALevelWonAndLostUpdatesStarsAttemptsAndLuck()
		{
			GameRun.Start();
			var progress = App.LocalPlayer.Profile.GetLevelProgress();
			LevelDescription level = App.LocalPlayer.Metagame.DescriptionFromIndex(0);
			float luck = App.Instance.LuckModifier.GetLuckValue().PlayerLuck;

			Play(level, false);
			float luckAfterLoss = progress.GetLuckForLevel("LEVEL_1_1");
			Play(level, true, 1000, 2);
			Play(level, true, 900, 1);

			Assert.True(luckAfterLoss > luck);
			Assert.True(progress.GetLuckForLevel("LEVEL_1_1") < luckAfterLoss);
			Assert.Equal(3, progress.GetTotalAttemptsForLevel("LEVEL_1_1"));
			Assert.Equal(1, progress.GetLossCount("LEVEL_1_1"));
			Assert.Equal(2, progress.GetStarsEarnedForLevel("LEVEL_1_1"));
			Assert.Equal(1000, progress.GetHighScoreForLevel("LEVEL_1_1"));
			Assert.Equal(0, progress.GetHighestLevelCompleted());
		}

		[Fact]
		public void TheCampaignMapsLevelsToIndexesScenesChunksAndStars()
		{
			GameRun.Start();
			IMetagame metagame = App.LocalPlayer.Metagame;
			CampaignList campaign = metagame.MainCampaign;
			LevelDescription level = campaign.LevelDescriptionFromKey("LEVEL_2_1");
			CampaignDescription island2 = metagame.GetCampaignChunkForIndex(1);

			Assert.Equal("LEVEL_2_1", level.SceneFilename);
			Assert.Equal(3, metagame.IndexFromDescription(level));
			Assert.Same(level, metagame.DescriptionFromIndex(3));
			Assert.Null(metagame.DescriptionFromIndex(6));
			Assert.Equal(-1, campaign.IndexFromKey("NoSuchLevel", false));
			Assert.Same(island2, campaign.GetCampaignForLevelIndex(3));
			Assert.Equal(0, campaign.GetCampaignIndexForLevelIndex(2));
			Assert.Equal(3, island2.IndexFromKey("LEVEL_2_1", true));
			Assert.Equal(0, island2.IndexFromKey("LEVEL_2_1", true, false));
			Assert.Equal(-1, island2.IndexFromKey("LEVEL_1_3", true));
			Assert.True(metagame.IsCampaignChunkLocked(island2));
			Assert.Equal(9, island2.GetTotalStarCount());

			for (int i = 0; i < 3; i++) {
				Play(metagame.DescriptionFromIndex(i), true, 100, 2);
			}
			Assert.False(metagame.IsCampaignChunkLocked(island2));
			Assert.Same(island2, metagame.GetCurrentCampaignChunk());
			Assert.Equal(6, metagame.GetCampaignChunkForIndex(0).GetCurrentStarCount());
			Assert.Equal(0, island2.GetCurrentStarCount());
		}

		[Fact]
		public void ATemporalItemExpiresOnTheHeartbeat()
		{
			GameRun.Start();
			IPlayerTemporals temporals = App.LocalPlayer.Profile.GetTemporals();
			ITemporalItem expired = null;
			temporals.OnTemporalExpired += item => expired = item;
			temporals.SetExpirationAbsolute(TemporalItems.InfiniteLives, App.Platform.TimeOfDayClock.CurrentTime);

			Engine.Run(Mathf.RoundToInt(1.5f / Engine.FrameTime));

			Assert.Same(TemporalItems.InfiniteLives, expired);
			Assert.False(temporals.IsActive(TemporalItems.InfiniteLives));
		}

		[Fact]
		public void SpendingALifeWithNoneLeftFailsUnlessLivesAreUnlimited()
		{
			GameRun.Start();
			var lifeGate = (ILifeGate)App.LocalPlayer.Metagame;
			int spent = 0, failed = 0;

			for (int i = 0; i <= lifeGate.MaxLives; i++) {
				lifeGate.SpendLife(() => spent++, () => failed++);
			}
			Assert.Equal(lifeGate.MaxLives, spent);
			Assert.Equal(1, failed);
			Assert.True(lifeGate.LivesEmpty());
			TimeSpan untilNext;
			lifeGate.LifeCheck(out untilNext);
			Assert.True(untilNext > TimeSpan.Zero);

			App.LocalPlayer.Profile.GetTemporals().ExtendBy(TemporalItems.InfiniteLives, TimeSpan.FromHours(1));
			lifeGate.SpendLife(() => spent++, () => failed++);
			Assert.Equal(lifeGate.MaxLives + 1, spent);
		}
	}
}
