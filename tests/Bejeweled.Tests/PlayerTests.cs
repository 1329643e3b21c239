/*
 * Drives the local player's profile and metagame through GameRun. Repeat wins keep the best stars
 * and high score, winning a chunk's levels unlocks the next chunk, a temporal item expires as
 * engine frames pass, and lives run out unless unlimited lives are active.
 */
using System;
using Bejeweled.Content;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	public class PlayerTests
	{
		[Fact]
		public void ALevelWonAgainKeepsItsBestStarsAndItsHighScore()
		{
			GameRun.Start();
			var progress = App.LocalPlayer.Profile.GetLevelProgress();
			LevelDescription level = App.LocalPlayer.Metagame.DescriptionFromIndex(0);

			// The second win has fewer stars and a lower score. The asserts expect both to be
			// ignored for the level at index 0, which is keyed "LEVEL_1_1".
			GameRun.Win(level, 2, 1000);
			GameRun.Win(level, 1, 900);

			Assert.Equal(2, progress.GetStarsEarnedForLevel("LEVEL_1_1"));
			Assert.Equal(1000, progress.GetHighScoreForLevel("LEVEL_1_1"));
		}

		[Fact]
		public void WinningTheLevelsOfAChunkUnlocksTheNextChunkAndCountsTheirStars()
		{
			GameRun.Start();
			IMetagame metagame = App.LocalPlayer.Metagame;
			CampaignDescription island2 = metagame.GetCampaignChunkForIndex(1);
			Assert.True(metagame.IsCampaignChunkLocked(island2));
			// The second chunk can hold nine stars. After three two-star wins on levels 0 to 2,
			// the first chunk holds 3 × 2 = 6 and the second none.
			Assert.Equal(9, island2.GetTotalStarCount());

			for (int i = 0; i < 3; i++) {
				GameRun.Win(metagame.DescriptionFromIndex(i), 2);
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

			// The expiry is set to the current time, so 1.5 seconds' worth of frames must include
			// a heartbeat that raises OnTemporalExpired.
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

			// The loop runs MaxLives + 1 times, so exactly one spend fails once the lives are used
			// up.
			for (int i = 0; i <= lifeGate.MaxLives; i++) {
				lifeGate.SpendLife(() => spent++, () => failed++);
			}
			Assert.Equal(lifeGate.MaxLives, spent);
			Assert.Equal(1, failed);
			Assert.True(lifeGate.LivesEmpty());
			TimeSpan untilNext;
			lifeGate.LifeCheck(out untilNext);
			Assert.True(untilNext > TimeSpan.Zero);

			// An hour of infinite lives lets a spend succeed even though the lives are still
			// empty.
			App.LocalPlayer.Profile.GetTemporals().ExtendBy(TemporalItems.InfiniteLives, TimeSpan.FromHours(1));
			lifeGate.SpendLife(() => spent++, () => failed++);
			Assert.Equal(lifeGate.MaxLives + 1, spent);
		}
	}
}
