/*
 * Plays first-time-experience flows through AutomatedGame, which xUnit creates for each test and
 * disposes after it. The flows cover a hammer picked from the crafting tab and used on a gem, the
 * chunks tutorial's blockers and highlights, and the intro pages leading into the first level or
 * the out-of-lives dialog. They also cover the background scrolling on a move and the map's friend
 * markers with nobody logged in. States are reached through GameRun helpers. Taps and slides go
 * out as requests whose TextResponseMessage is expected to be Pass.
 */
using System;
using Bejeweled.Content;
using Bejeweled.Meta.Proto.Constellations;
using Bejeweled.Ui;
using Bejeweled.View;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	// The first-time experience and what goes with it (the boost wheel, the tutorial, the cinematics,
	// the map's friends), from the game's start, tapped through the automation server.
	public class FueTests : IDisposable
	{
		/// <summary>
		/// Made fresh with each test instance and closed in Dispose.
		/// </summary>
		private readonly AutomatedGame game = new AutomatedGame();

		public void Dispose()
		{
			game.Dispose();
		}

		[Fact]
		public void AHammerPickedOnTheWheelIsPlayedOnTheGemTappedAndSpent()
		{
			BoostDescription hammer = Boosts.FromKey("Hammer");
			((ConstellationsMetagame)App.LocalPlayer.Metagame).UnlockPlayerSelectedBoost(hammer);
			App.LocalPlayer.Profile.GetInventory().AddInventory(Recipes.Hammer.Output, 1);
			ViewBoard board = GameRun.EnterLevel(App.LocalPlayer.Metagame.DescriptionFromIndex(0));
			// The piece at cell (3, 3) is kept before the slide, so the test can later check it
			// has left the active cells.
			Bejeweled.Model.ModelPiece hit = board.Model.QueryXY(3, 3).Piece;

			Assert.Equal("Pass", game.Tap("CraftingTabButton"));
			// BoostIcon(Clone) is the icon's object name. Tapping it arms the hammer on the board
			// control and shows the icon's Selected child.
			Assert.Equal("Pass", game.Tap("BoostIcon(Clone)"));
			Assert.Same(hammer, BoardTouchControl.Instance.HammerBoost);
			Assert.True(GameObject.Find("BoostIcon(Clone)").transform.Find("Selected").gameObject.activeSelf);
			// The extra argument is a JSON fragment starting with a comma. It names the piece at
			// (3, 3) as the slide's target.
			Assert.Equal("Pass", (string)game.Request("Slide", ",\"Name\":\"" + board.FindCell(3, 3).Piece.name + "\"")["TextResponseMessage"]);
			Engine.Run(120);
			Assert.DoesNotContain(hit, board.Model.ActiveCells().ConvertAll(c => c.Piece));
			// Using the hammer spends the one held, leaving 0.
			Assert.Equal(0, App.LocalPlayer.Profile.GetInventory().QuantityInInventory(Recipes.Hammer.Output));
		}

		[Fact]
		public void TheChunksTutorialDueAfterItsLevelIsWonBlocksAndHighlightsItsCellsAndEndsAtItsLastOK()
		{
			// One-star wins on levels 0 to 3 make the chunks tutorial due when level 4 is entered.
			for (int level = 0; level < 4; level++) {
				GameRun.Win(App.LocalPlayer.Metagame.DescriptionFromIndex(level), 1);
			}
			GameRun.EnterLevel(App.LocalPlayer.Metagame.DescriptionFromIndex(4));

			Assert.True(Hud.Instance.fueHelper.InFUEMode());
			Assert.True(GameObject.Find("Blocker").activeSelf);
			Assert.True(GameObject.Find("DarkBoardOverlay").activeSelf);
			CellHighlightBorderHelper[] borders = GameObject.Find("WorldSpaceCanvas").GetComponentsInChildren<CellHighlightBorderHelper>();
			// The second border helper shows its top edge and hides its left and right edges.
			Assert.Equal(new[] { true, false, false }, new[] { borders[1].Top.activeSelf, borders[1].Left.activeSelf, borders[1].Right.activeSelf });
			Assert.Equal("Pass", game.Tap("OkButton"));
			// After the first OK the dark overlay is gone, but a transparent blocker still holds
			// input until the last OK.
			Engine.Run(5);
			Assert.Null(GameObject.Find("DarkBoardOverlay"));
			Assert.True(GameObject.Find("BlockerTransparent").activeSelf);
			Assert.Equal("Pass", game.Tap("OkButton"));
			Engine.Run(5);
			Assert.False(Hud.Instance.fueHelper.InFUEMode());
			// Ending the tutorial unlocks the Level_FlameGems dialog sequence.
			Assert.True(App.LocalPlayer.Profile.GetInventory().IsUnlocked(DialogSequences.Level_FlameGems));
		}

		[Fact]
		public void ANewPlayersTapsThroughTheIntroLoadTheCampaignsFirstLevel()
		{
			Engine.Run(60);
			// The tap targets IntroPage1 at (540, 960) in overlay render space. TapIntroPage2
			// sends the same request for the second page.
			Assert.Equal("Pass", (string)game.Request("Tap", ",\"Name\":\"IntroPage1\",\"X\":540,\"Y\":960,\"RenderInfo\":\"Overlay\"")["TextResponseMessage"]);
			Engine.Run(60);
			Assert.Equal("Pass", TapIntroPage2());
			Engine.Run(60);
			Assert.Equal("LEVEL_1_1", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		}

		[Fact]
		public void WithNoLifeLeftTheIntrosSecondPageOpensTheOutOfLivesDialog()
		{
			Engine.Run(60);
			game.Request("Tap", ",\"Name\":\"IntroPage1\",\"X\":540,\"Y\":960,\"RenderInfo\":\"Overlay\"");
			Engine.Run(60);
			// Lives drop to 0 only after the first page, so it is the second page's tap that meets
			// the empty inventory.
			App.LocalPlayer.Profile.GetInventory().SetInventoryDirectForCheat(InventoryItems.Life, 0);
			Assert.Equal("Pass", TapIntroPage2());
			Engine.Run(30);
			// The scene stays on the second intro page, and the dialog's countdown reads 29
			// minutes and some seconds.
			Assert.Equal("Intro_page_2", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			Assert.Matches(@"^29:[0-5][0-9]$", UnityEngine.Object.FindObjectOfType<OutOfLivesDialog>().transform.Find("Countdown").GetComponent<TMPro.TextMeshProUGUI>().text);
		}

		private string TapIntroPage2()
		{
			return (string)game.Request("Tap", ",\"Name\":\"IntroPage2\",\"X\":540,\"Y\":960,\"RenderInfo\":\"Overlay\"")["TextResponseMessage"];
		}

		[Fact]
		public void AMoveScrollsTheLevelsBackgroundOn()
		{
			ViewBoard board = GameRun.EnterLevel(App.LocalPlayer.Metagame.DescriptionFromIndex(0));
			Transform near = LevelBackgroundController.Instance.transform.Find("Near");
			float start = near.localPosition.x;
			Assert.Equal("Pass", game.SlideAMatch(board));

			// One slid match moves the Near layer's x by 600 / 20 = 30 units down from its start,
			// checked to 3 decimal places.
			Assert.Equal(start - 600f / 20, near.localPosition.x, 3);
		}

		[Fact]
		public void WithNobodyLoggedInTheMapShowsTheBouquetsLoginAndThePlayersOwnPicture()
		{
			// Wins on levels 0 and 1 put the default friend marker on SagaMapNode_002.
			GameRun.Win(App.LocalPlayer.Metagame.DescriptionFromIndex(0), 1);
			GameRun.Win(App.LocalPlayer.Metagame.DescriptionFromIndex(1), 1);
			string id = Bejeweled.Persistence.GamePersistableManager.PlayerID.StringValue;
			// Social features are switched on so that the map shows its login button and friend
			// markers.
			SocialFactory.socialFeaturesEnabled = true;
			App.SceneNavigator.GoToMap();
			Engine.Run(60);

			Assert.NotNull(GameObject.Find("SagaMapNode_002").transform.Find("Friend_DEFAULT"));
			Assert.Null(GameObject.Find("FriendTop"));
			Assert.Equal("Pass", game.Tap("LoginButton"));
			Engine.Run(5);
			// After the login tap the button still shows, no FriendTop appears, and the player ID
			// is unchanged.
			Assert.True(GameObject.Find("LoginButton").activeSelf);
			Assert.Null(GameObject.Find("FriendTop"));
			Assert.Equal(id, Bejeweled.Persistence.GamePersistableManager.PlayerID.StringValue);
		}
	}
}
