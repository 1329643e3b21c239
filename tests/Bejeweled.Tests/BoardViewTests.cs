/*
 * Plays the first level in its scene through an AutomatedGame client. The tests read results from
 * the hierarchy reply, from the HUD's Text labels and from the game-over dialog's title. Each test
 * enters the level with GameRun.EnterLevel, and the board is then compared with its model. The
 * win/loss test changes the level description's goal and limit targets in place. It also changes
 * the player's lives and gold, then plays through the game-over dialog's buttons in order.
 */
using System;
using System.Linq;
using Bejeweled.Content;
using Bejeweled.Model;
using Bejeweled.Persistence;
using Bejeweled.View;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Bejeweled.Tests
{
	// The board's view in a level's scene, entered as the game enters it, played through the
	// automation server as its client plays it.
	public class BoardViewTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new test-class instance per test, so each test gets its own client,
		/// disposed in Dispose.
		/// </summary>
		private readonly AutomatedGame game = new AutomatedGame();

		public void Dispose()
		{
			game.Dispose();
		}

		// The first level entered as the map enters a level (through the scene navigator), its board
		// filled and still.
		private static ViewBoard EnterFirstLevel()
		{
			return GameRun.EnterLevel(App.LocalPlayer.Metagame.DescriptionFromIndex(0));
		}

		private static string Label(string name)
		{
			// Reads the Text of Level/LevelHud/<name>. A missing object or component makes this
			// throw rather than return empty.
			return GameObject.Find("Level").transform.Find("LevelHud/" + name).GetComponent<Text>().text;
		}

		[Fact]
		public void TheFirstLevelsBoardIsInTheHierarchyFilledWithoutAMatch()
		{
			ViewBoard board = EnterFirstLevel();

			// Single throws unless exactly one root object is named Level.
			JToken level = ((JArray)game.Request("GetMessageHierarchy")["JsonGameObjectList"]).Single(r => (string)r["Name"] == "Level");
			JToken cells = level["Children"].Single(c => (string)c["Name"] == "Board")["Children"];
			// Children whose names end in _-1 are left out. The remaining 64 Cell_ children make
			// the 8x8 board.
			Assert.Equal(64, cells.Count(c => ((string)c["Name"]).StartsWith("Cell_") && !((string)c["Name"]).EndsWith("_-1")));
			// The corner cell must hold exactly one child, the gem named after its position and
			// colour.
			JToken corner = cells.Single(c => (string)c["Name"] == "Cell_7_7")["Children"].Single();
			Assert.Matches("^Gem_7_7_(Red|Orange|Yellow|Green|Blue)$", (string)corner["Name"]);
			Assert.True(board.Model.ActiveCells().TrueForAll(c => c.Piece != null && board.FindCell(c.X, c.Y).Piece.Model == c.Piece));
			Assert.False(board.Model.GetMatchMaker().TestMatches(board.Model.ActiveCells()));
			Assert.Equal("Score 0", Label("Score"));
		}

		[Fact]
		public void ASlideThatMatchesChangesTheBoardAndTheScoreShown()
		{
			ViewBoard board = EnterFirstLevel();

			// The label then reads Moves 19, so one slide spent one move.
			Assert.Equal("Pass", game.SlideAMatch(board));
			Assert.NotEqual("Score 0", Label("Score"));
			Assert.Equal("Moves 19", Label("Limits"));
			Assert.True(board.Model.ActiveCells().TrueForAll(c => c.Piece != null && board.FindCell(c.X, c.Y).Piece.Model == c.Piece));
			Assert.False(board.Model.GetMatchMaker().TestMatches(board.Model.ActiveCells()));
		}

		[Fact]
		public void WinningByTheGoalAndLosingByTheLimitRecordTheResultAndOpenTheGameOverDialog()
		{
			LevelDescription level = App.LocalPlayer.Metagame.DescriptionFromIndex(0);
			LevelProgress progress = App.LocalPlayer.Profile.GetLevelProgress();
			float luck = App.Instance.LuckModifier.GetLuckValue().PlayerLuck;
			int lastClosed = 0;
			App.Instance.EventManager.RegisterListenerForEvent<Bejeweled.Events.LastDialogClosed>(e => lastClosed++);
			// With a goal of 1, the first match wins the level. The same description is changed
			// again below to force a loss.
			level.Goals[0].Target = 1;
			ViewBoard board = EnterFirstLevel();
			game.SlideAMatch(board);
			// Five frames are enough for the game-over dialog to open after the slide.
			Engine.Run(5);

			Assert.IsType<GameWonDialog>(GameOverDialog.Instance);
			Assert.Equal("Level Complete", Title());
			// The Last Hurrah scores the moves left.
			Assert.True(board.Game.Score >= 3 * MatchScorer.PointsPerPiece + 19 * ModelGame.PointsPerMoveLeft);
			Assert.True(progress.GetStarsEarnedForLevel("LEVEL_1_1") >= 1);
			// A win must not raise the player's luck. The loss further down must raise it above
			// the starting value.
			Assert.True(App.Instance.LuckModifier.GetLuckValue().PlayerLuck <= luck);

			Assert.Equal("Pass", game.Tap("OkButton"));
			Engine.Run(60);
			Assert.True(App.SceneNavigator.IsOnMap);
			Assert.Equal(1, lastClosed);
			level.Goals[0].Target = 1000000;
			// A goal of 1000000 with one move makes the next slide lose.
			level.Limits[0].Target = 1;
			ViewBoard lost = EnterFirstLevel();
			game.SlideAMatch(lost);
			Engine.Run(5);

			Assert.Equal("OutOfMoves", Title());
			// The two attempts are the win and this loss. Only the second counts as a loss.
			Assert.Equal(2, progress.GetTotalAttemptsForLevel("LEVEL_1_1"));
			Assert.Equal(1, progress.GetLossCount("LEVEL_1_1"));
			Assert.True(App.Instance.LuckModifier.GetLuckValue().PlayerLuck > luck);

			// The lost dialog's replay enters the level again, for a life; with none left, the out-of-lives dialog opens.
			IPlayerInventory inventory = App.LocalPlayer.Profile.GetInventory();
			int lives = inventory.QuantityInInventory(InventoryItems.Life);
			Assert.Equal("Pass", game.Tap("ReplayButton"));
			// The test waits for a board instance other than the lost one, since the old board can
			// still be ViewBoard.Instance for a while.
			GameRun.RunUntil(() => ViewBoard.Instance != null && ViewBoard.Instance != lost);
			ViewBoard replayed = GameRun.UntilStill();
			Assert.Equal(lives - 1, inventory.QuantityInInventory(InventoryItems.Life));
			inventory.SetInventoryDirectForCheat(InventoryItems.Life, 0);
			game.SlideAMatch(replayed);
			Engine.Run(5);
			Assert.Equal("Pass", game.Tap("ReplayButton"));
			Engine.Run(5);
			// With no lives, replay must not enter the level again, so the same board stays
			// current.
			Assert.Same(replayed, ViewBoard.Instance);
			// Lives bought there restart the level.
			inventory.SetInventoryDirectForCheat(Currencies.Gold, 1000);
			Assert.Equal("Pass", game.Tap("CoinButton"));
			Engine.Run(60);
			// After gold is spent through the coin button, a new board replaces the replayed one.
			Assert.NotSame(replayed, GameRun.UntilStill());
		}

		private static string Title()
		{
			return GameOverDialog.Instance.transform.Find("Title").GetComponent<TMPro.TextMeshProUGUI>().text;
		}
	}
}
