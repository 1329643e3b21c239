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
	}
}
