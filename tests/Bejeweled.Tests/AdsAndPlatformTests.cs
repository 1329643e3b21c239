using System;
using System.Collections.Generic;
using Bejeweled.Crafting;
using Bejeweled.Platform;
using Xunit;

namespace Bejeweled.Tests
{
	public class AdsAndPlatformTests
	{
		// The ads SDK stand-in never fills: the out-of-lives video is not available, and one asked
		// for all the same grants nothing.
		[Fact]
		public void RewardedVideoIsNotAvailable()
		{
			GameRun.Start();
			bool rewarded = false;
			SupersonicManager.instance.videoRewardGranted += placement => rewarded = true;

			Assert.False(SupersonicManager.instance.GetIsVideoAvailable(SupersonicPlacement.outOfLivesPlacement));
			SupersonicManager.instance.ShowRewardedVideo(SupersonicPlacement.outOfLivesPlacement);
			Assert.False(rewarded);
		}

		// The Draper service stand-in never fills: the game start placement gets the null ad, which
		// completes at once, not clicked.
		[Fact]
		public void DraperPlacementGetsTheNullAd()
		{
			GameRun.Start();
			bool? clicked = null;

			DraperManager.instance.ShowPlacement("GameStart", string.Empty, c => clicked = c, true);
			Assert.Equal(false, clicked);
		}

		// A craft started schedules the reminder that it is done, for the time it finishes, and a
		// re-engage one; a craft hurried to its end cancels both and schedules none.
		[Fact]
		public void StartedCraftSchedulesItsDoneNotification()
		{
			GameRun.Start();
			ICraftLab lab = App.LocalPlayer.Metagame.CraftingLabs().FindFreeLab();
			lab.BeginCrafting(Recipes.Hammer, false);

			List<OSNotification> scheduled = App.Platform.LocalNotifications.GetAllScheduledLocalNotifications();
			Assert.Equal(2, scheduled.Count);
			Assert.InRange(scheduled[0].fireDate - lab.TimeStarted().ToLocalTime(), lab.TimeTotal() - TimeSpan.FromSeconds(5), lab.TimeTotal());
			Assert.Equal("Your Hammer is ready!", scheduled[0].alertBody);

			lab.Hurry(false);
			Assert.Empty(App.Platform.LocalNotifications.GetAllScheduledLocalNotifications());
		}
	}
}
