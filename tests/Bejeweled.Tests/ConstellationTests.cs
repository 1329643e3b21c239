using Bejeweled.Content;
using Bejeweled.Content.Proto.Constellations;
using Bejeweled.Meta.Proto.Constellations;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	// The constellations from the game's start: stars won fill them, and their screens.
	public class ConstellationTests
	{
		// A level played as the game reports it: entered, won and scored.
		private static void Win(LevelDescription level, int stars)
		{
			App.GameState.TriggerOnGameplayEnter(level);
			App.GameState.NotifyGameWon();
			App.GameState.NotifyGameScoringFinalized(true, 1000, stars);
			App.GameState.TriggerOnGameplayExit();
		}

		[Fact]
		public void NewStarsFillTheConstellationsInTurnAndAFullOneUnlocksItsFeaturesAndABoostToPick()
		{
			GameRun.Start();
			IMetagame metagame = App.LocalPlayer.Metagame;
			ConstellationsController constellations = ((ConstellationsPlayerProfile)App.LocalPlayer.Profile).constellationsController;
			ConstellationDescription steed = ConstellationList.All[0], deer = ConstellationList.All[1];

			Win(metagame.DescriptionFromIndex(0), 2);
			Win(metagame.DescriptionFromIndex(0), 2);
			Assert.Equal(2, constellations.StarsIn(steed));
			Assert.False(App.LocalPlayer.Profile.GetInventory().IsUnlocked(ConstellationUnlockables.CraftingUnlock));
			Win(metagame.DescriptionFromIndex(1), 3);

			Assert.True(constellations.IsConstellationComplete(steed));
			Assert.Equal(2, constellations.StarsIn(deer));
			Assert.True(App.LocalPlayer.Profile.GetInventory().IsUnlocked(ConstellationUnlockables.CraftingUnlock));
			Assert.Equal(1, App.LocalPlayer.Profile.GetStats().Value(Stats.BoostUnlocksProfileMax));
			metagame.NextLevelFromWin(metagame.DescriptionFromIndex(1));
			Engine.Run(1);
			Assert.Equal("PickABoostScene", SceneManager.GetActiveScene().name);
		}
	}
}
