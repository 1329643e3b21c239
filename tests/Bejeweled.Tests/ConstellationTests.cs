/*
 * Drives the constellations from a started game. Level wins add stars to the constellations in
 * list order, and a full constellation unlocks crafting and a boost pick. The constellations tab,
 * the PickABoost scene and the surprise chicken dialog are worked by taps sent through
 * AutomatedGame. The first test boots with GameRun.Start and never creates a game, so the game
 * field stays null there and Dispose checks it.
 */
using System;
using Bejeweled.Content;
using Bejeweled.Content.Proto.Constellations;
using Bejeweled.Meta.Proto.Constellations;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	// The constellations from the game's start: stars won fill them, and their screens, tapped through
	// the automation server.
	public class ConstellationTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so this holds at most the current test's
		/// game.
		/// </summary>
		private AutomatedGame game;

		public void Dispose()
		{
			if (game != null) game.Dispose();
		}

		[Fact]
		public void NewStarsFillTheConstellationsInTurnAndAFullOneUnlocksItsFeaturesAndABoostToPick()
		{
			GameRun.Start();
			IMetagame metagame = App.LocalPlayer.Metagame;
			ConstellationsController constellations = ((ConstellationsPlayerProfile)App.LocalPlayer.Profile).constellationsController;
			ConstellationDescription steed = ConstellationList.All[0], deer = ConstellationList.All[1];

			GameRun.Win(metagame.DescriptionFromIndex(0), 2);
			// Replaying level 0 for the same 2 stars leaves the first constellation at 2, not 4.
			GameRun.Win(metagame.DescriptionFromIndex(0), 2);
			Assert.Equal(2, constellations.StarsIn(steed));
			Assert.False(App.LocalPlayer.Profile.GetInventory().IsUnlocked(ConstellationUnlockables.CraftingUnlock));
			// After this 3-star win on level 1, the first constellation is complete and the second
			// holds 2 stars.
			GameRun.Win(metagame.DescriptionFromIndex(1), 3);

			Assert.True(constellations.IsConstellationComplete(steed));
			Assert.Equal(2, constellations.StarsIn(deer));
			Assert.True(App.LocalPlayer.Profile.GetInventory().IsUnlocked(ConstellationUnlockables.CraftingUnlock));
			// The one boost unlock earned here is what the check after NextLevelFromWin relies on:
			// one frame later, PickABoostScene is active.
			Assert.Equal(1, App.LocalPlayer.Profile.GetStats().Value(Stats.BoostUnlocksProfileMax));
			metagame.NextLevelFromWin(metagame.DescriptionFromIndex(1));
			Engine.Run(1);
			Assert.Equal("PickABoostScene", SceneManager.GetActiveScene().name);
		}

		[Fact]
		public void BackOnTheMapWithNewStarsTheConstellationsTabOpensAndItsButtonClosesIt()
		{
			game = new AutomatedGame();
			App.SceneNavigator.GoToLevel(App.LocalPlayer.Metagame.DescriptionFromIndex(0));
			Engine.Run(30);
			// A 2-star score is finalized inside the level before going to the map. The 120 frames
			// that follow give the tab time to slide open.
			App.GameState.NotifyGameScoringFinalized(true, 1000, 2);
			App.SceneNavigator.GoToMap();
			Engine.Run(120);
			ConstellationsHUD constellations = Hud.Instance.GetConstellations();
			Assert.True(constellations.IsSlidingOrOpen());
			// While the tab is up, the input blocker is off and the post-level sequence still
			// counts as active. Tapping the button closes the tab and ends that sequence.
			Assert.False(Hud.Instance.InputBlocker.activeSelf);
			Assert.True(App.LocalPlayer.Metagame.ArePostLevelSequencesActive());

			Assert.Equal("Pass", game.Tap("ConstellationsButton"));
			Engine.Run(2);

			Assert.False(constellations.IsSlidingOrOpen());
			Assert.False(App.LocalPlayer.Metagame.ArePostLevelSequencesActive());
			// The star label shows the 2 stars from the finalized score.
			Assert.Equal("2", constellations.StarCount.text);
		}

		[Fact]
		public void ABoostPickedOnTheConstellationsTabOfThePickABoostSceneIsUnlockedAndItsTutorialComesNext()
		{
			game = new AutomatedGame();
			IMetagame metagame = App.LocalPlayer.Metagame;
			BoostDescription deer = Boosts.FromKey("RainDeer");
			// Level 0's 3 stars, plus level 1's 1 star finalized inside the level, earn the boost
			// pick that NextLevelFromWin leads to.
			GameRun.Win(metagame.DescriptionFromIndex(0), 3);
			App.SceneNavigator.GoToLevel(metagame.DescriptionFromIndex(1));
			Engine.Run(30);
			App.GameState.NotifyGameScoringFinalized(true, 1000, 1);
			metagame.NextLevelFromWin(metagame.DescriptionFromIndex(1));
			Engine.Run(2);
			// The tab starts closed on arrival. The button opens it, and tapping RainDeer picks
			// that boost.
			Assert.False(Hud.Instance.GetConstellations().IsSlidingOrOpen());

			Assert.Equal("Pass", game.Tap("ConstellationsButton"));
			Assert.True(Hud.Instance.GetConstellations().IsSlidingOrOpen());
			Assert.Equal("Pass", game.Tap("RainDeer"));
			Engine.Run(30);

			Assert.True(App.LocalPlayer.Profile.GetInventory().IsUnlocked(deer));
			// The picked boost's tutorial level now sits at campaign index 2, right after the two
			// levels played, and the player is back on the map.
			Assert.Equal("Tutorial_RainDeer", metagame.DescriptionFromIndex(2).name);
			Assert.Equal(2, metagame.IndexFromDescription(deer._TutorialLevel));
			Assert.True(App.SceneNavigator.IsOnMap);
		}

		[Fact]
		public void TheSurpriseChickenOfAFullConstellationFedATreatGivesItsPrizeAndHatchesItsEgg()
		{
			game = new AutomatedGame();
			App.SceneNavigator.GoToMap();
			Engine.Run(30);
			IPlayerProfile profile = App.LocalPlayer.Profile;
			GameRun.Win(App.LocalPlayer.Metagame.DescriptionFromIndex(0), 3);
			// Feeding spends this one BronzeTreat output, so its quantity is 0 at the end.
			profile.GetInventory().AddInventory(Recipes.BronzeTreat.Output, 1);
			Assert.Equal("Pass", game.Tap("ConstellationsButton"));
			Assert.Equal("Pass", game.Tap("SurpriseChickenButton"));

			Assert.Equal("Pass", game.Tap("FeedButton"));
			// The dialog stays busy through the egg and prize steps. It frees up only once the
			// prize dialog is closed and gone.
			Assert.True(SurpriseChickenDialog.Instance.IsDialogBusy());
			Assert.Equal("Pass", game.Tap("Egg"));
			Engine.Step();
			Assert.Equal("Pass", game.Tap("PrizeCloseButton"));
			Engine.Step();

			Assert.False(SurpriseChickenDialog.Instance.IsDialogBusy());
			Assert.Null(SurpriseChickenDialog.Instance.GetComponentInChildren<SurpriseChickenPrizeDialog>());
			Assert.Equal(0, profile.GetInventory().QuantityInInventory(Recipes.BronzeTreat.Output));
			// The prize shows up as InfiniteLives time, with 119 to 120 minutes left.
			Assert.InRange(profile.GetTemporals().TimeRemaining(TemporalItems.InfiniteLives).TotalMinutes, 119, 120);
		}
	}
}
