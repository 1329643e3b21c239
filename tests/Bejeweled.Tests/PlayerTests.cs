using Bejeweled.Content;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	public class PlayerTests
	{
		[Fact]
		public void TheProfilesSavedDataSurvivesARestartOnTheSameDataFolder()
		{
			GameRun.Start();
			string folder = Engine.PersistentDataPath;
			IPlayerProfile profile = App.LocalPlayer.Profile;
			profile.GetInventory().SpendInventory(InventoryItems.Life, null, null);
			profile.GetCounters().Increment(Counters.LevelsBeat, 2);
			profile.GetLevelProgress().OnWonLevel("LEVEL_1_1", 0, 1200, 3, Meta.LevelType.Campaign);
			Application.Quit();
			Engine.Run(1);

			GameRun.Start(3, 0, null, folder);
			profile = App.LocalPlayer.Profile;
			Assert.Equal(InventoryItems.Life.InitialQuantity() - 1, profile.GetInventory().QuantityInInventory(InventoryItems.Life));
			Assert.Equal(2, profile.GetCounters().GetProfileValue(Counters.LevelsBeat));
			Assert.Equal(0, profile.GetCounters().GetAppSessionValue(Counters.LevelsBeat));
			Assert.Equal(3, profile.GetLevelProgress().GetStarsEarnedForLevel("LEVEL_1_1"));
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
	}
}
