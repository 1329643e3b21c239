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
		private readonly AutomatedGame game = new AutomatedGame();

		public void Dispose()
		{
			game.Dispose();
		}

		private static void EnterLevel(int index)
		{
			App.SceneNavigator.GoToLevel(App.LocalPlayer.Metagame.DescriptionFromIndex(index));
			Engine.Run(60);
		}

		// The campaign's first levels won, as the game reports a level's result.
		private static void WinLevels(int count)
		{
			for (int won = 0; won < count; won++)
			{
				App.GameState.TriggerOnGameplayEnter(App.LocalPlayer.Metagame.DescriptionFromIndex(won));
				App.GameState.NotifyGameWon();
				App.GameState.NotifyGameScoringFinalized(true, 1000, 1);
				App.GameState.TriggerOnGameplayExit();
			}
		}

		[Fact]
		public void AHammerPickedOnTheWheelIsPlayedOnTheGemTappedAndSpent()
		{
			BoostDescription hammer = Boosts.All.Items().Find(b => b._Key == "Hammer");
			((ConstellationsMetagame)App.LocalPlayer.Metagame).UnlockPlayerSelectedBoost(hammer);
			App.LocalPlayer.Profile.GetInventory().AddInventory(Recipes.Hammer.Output, 1);
			EnterLevel(0);
			ViewBoard board = ViewBoard.Instance;
			for (int frames = 0; frames < 3000 && !board.IsStill; frames++) Engine.Step();
			Bejeweled.Model.ModelPiece hit = board.Model.QueryXY(3, 3).Piece;

			Assert.Equal("Pass", game.Tap("CraftingTabButton"));
			Assert.Equal("Pass", game.Tap("BoostIcon(Clone)"));
			Assert.Same(hammer, BoardTouchControl.Instance.HammerBoost);
			Assert.True(GameObject.Find("BoostIcon(Clone)").transform.Find("Selected").gameObject.activeSelf);
			Assert.Equal("Pass", (string)game.Request("Slide", ",\"Name\":\"" + board.FindCell(3, 3).Piece.name + "\"")["TextResponseMessage"]);
			Engine.Run(120);
			Assert.DoesNotContain(hit, board.Model.ActiveCells().ConvertAll(c => c.Piece));
			Assert.Equal(0, App.LocalPlayer.Profile.GetInventory().QuantityInInventory(Recipes.Hammer.Output));
		}

		[Fact]
		public void TheChunksTutorialDueAfterItsLevelIsWonBlocksAndHighlightsItsCellsAndEndsAtItsLastOK()
		{
			WinLevels(4);
			EnterLevel(4);

			Assert.True(Hud.Instance.fueHelper.InFUEMode());
			Assert.True(GameObject.Find("Blocker").activeSelf);
			Assert.True(GameObject.Find("DarkBoardOverlay").activeSelf);
			CellHighlightBorderHelper[] borders = GameObject.Find("WorldSpaceCanvas").GetComponentsInChildren<CellHighlightBorderHelper>();
			Assert.Equal(new[] { true, false, false }, new[] { borders[1].Top.activeSelf, borders[1].Left.activeSelf, borders[1].Right.activeSelf });
			Assert.Equal("Pass", game.Tap("OkButton"));
			Engine.Run(5);
			Assert.Null(GameObject.Find("DarkBoardOverlay"));
			Assert.True(GameObject.Find("BlockerTransparent").activeSelf);
			Assert.Equal("Pass", game.Tap("OkButton"));
			Engine.Run(5);
			Assert.False(Hud.Instance.fueHelper.InFUEMode());
			Assert.True(App.LocalPlayer.Profile.GetInventory().IsUnlocked(DialogSequences.Level_FlameGems));
		}

		[Fact]
		public void ANewPlayersTapsThroughTheIntroLoadTheCampaignsFirstLevel()
		{
			Engine.Run(60);
			Assert.Equal("Pass", (string)game.Request("Tap", ",\"Name\":\"IntroPage1\",\"X\":540,\"Y\":960,\"RenderInfo\":\"Overlay\"")["TextResponseMessage"]);
			Engine.Run(60);
			Assert.Equal("Pass", (string)game.Request("Tap", ",\"Name\":\"IntroPage2\",\"X\":540,\"Y\":960,\"RenderInfo\":\"Overlay\"")["TextResponseMessage"]);
			Engine.Run(60);
			Assert.Equal("LEVEL_1_1", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		}

		[Fact]
		public void AMoveScrollsTheLevelsBackgroundOn()
		{
			EnterLevel(0);
			ViewBoard board = ViewBoard.Instance;
			for (int frames = 0; frames < 3000 && !board.IsStill; frames++) Engine.Step();
			Transform near = LevelBackgroundController.Instance.transform.Find("Near");
			float start = near.localPosition.x;
			Bejeweled.Model.IPossibleMove move = board.Model.MoveFinder.GetAllPossibleMoves(board.Model)[0];
			Transform b = board.FromHandle(move.B()).Piece.transform;
			Assert.Equal("Pass", (string)game.Request("Slide", ",\"Name\":\"" + board.FromHandle(move.A()).Piece.name + "\",\"EndX\":" + b.position.x + ",\"EndY\":" + b.position.y)["TextResponseMessage"]);
			Engine.Run(60);

			Assert.Equal(start - 600f / 20, near.localPosition.x, 3);
		}

		[Fact]
		public void WithNobodyLoggedInTheMapShowsTheBouquetsLoginAndThePlayersOwnPicture()
		{
			WinLevels(2);
			SocialFactory.socialFeaturesEnabled = true;
			App.SceneNavigator.GoToMap();
			Engine.Run(60);

			Assert.NotNull(GameObject.Find("SagaMapNode_002").transform.Find("Friend_DEFAULT"));
			Assert.Null(GameObject.Find("FriendTop"));
			Assert.Equal("Pass", game.Tap("LoginButton"));
			Engine.Run(5);
			Assert.True(GameObject.Find("LoginButton").activeSelf);
			Assert.Null(GameObject.Find("FriendTop"));
		}
	}
}
