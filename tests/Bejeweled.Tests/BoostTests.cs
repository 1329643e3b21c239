/*
 * Tests the boosts the player holds, played through the automation client. Boosts are added to the
 * inventory before the level is entered, so the HUD shows a button for each. Play taps the button
 * and then a gem, waits for the board to be still, and returns the model's pieces in active-cell
 * order. The tests compare these arrays and check that each use lowers the held count. The tests
 * run in sequence on one board, so each boost's check depends on the board the previous boost
 * left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bejeweled.Content;
using Bejeweled.Model;
using Bejeweled.View;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Bejeweled.Tests
{
	// The boosts the player holds, offered by the level's HUD and played from their buttons through the
	// automation server: a tap on the button, then on the gem it is aimed at.
	public class BoostTests : IDisposable
	{
		private readonly AutomatedGame game = new AutomatedGame();

		public void Dispose()
		{
			game.Dispose();
		}

		// The first level (or that one) entered with these boosts held, one of each, its board still.
		private static ViewBoard EnterFirstLevelHolding(params RecipeDescription[] boosts)
		{
			return EnterHolding(App.LocalPlayer.Metagame.DescriptionFromIndex(0), boosts);
		}

		private static ViewBoard EnterHolding(LevelDescription level, params RecipeDescription[] boosts)
		{
			foreach (RecipeDescription boost in boosts) {
				// One of each boost's output item is added, so Held reads 1 until that boost is
				// spent.
				App.LocalPlayer.Profile.GetInventory().AddInventory(boost.Output, 1);
			}
			return GameRun.EnterLevel(level);
		}

		private static int Held(RecipeDescription boost)
		{
			return App.LocalPlayer.Profile.GetInventory().QuantityInInventory(boost.Output);
		}

		// A tap on the boost's button, then on the gem of that cell (a press and release in place); the
		// board's pieces once it is still again.
		private ModelPiece[] Play(ViewBoard board, string boost, int x, int y)
		{
			Assert.Equal("Pass", game.Tap("Boost" + boost));
			// The request's extra JSON fragment starts with a comma and names the gem's game
			// object, which is then pressed and released in place.
			Assert.Equal("Pass", (string)game.Request("Slide", ",\"Name\":\"" + board.FindCell(x, y).Piece.name + "\"")["TextResponseMessage"]);
			GameRun.UntilStill();
			// The array follows ActiveCells order, so equality checks compare both which pieces
			// there are and where they are.
			return board.Model.ActiveCells().ConvertAll(c => c.Piece).ToArray();
		}

		[Fact]
		public void TheBoostsHeldAreOfferedAndEachTappedOnItsGemsChangesTheBoardAsItSaysAndIsSpent()
		{
			ViewBoard board = EnterFirstLevelHolding(Recipes.Hammer, Recipes.Scrambler, Recipes.CellSwapper);
			JToken boosts = ((JArray)game.Request("GetMessageHierarchy")["JsonGameObjectList"]).Single(r => (string)r["Name"] == "Level")
				["Children"].Single(c => (string)c["Name"] == "LevelHud")["Children"].Single(c => (string)c["Name"] == "Boosts")["Children"];
			// The buttons appear in the order the boosts were given, each named
			// Boost<Name>_<Name>.
			Assert.Equal(new[] { "BoostHammer_Hammer", "BoostScrambler_Scrambler", "BoostCellSwapper_CellSwapper" }, boosts.Select(b => (string)b["Name"]).ToArray());

			var active = new List<bool>();
			// Listening only around the hammer records the armed event (true) and the release
			// event (false) in that order.
			ViewBoard.BoostActiveEvent += active.Add;
			ModelPiece hit = board.Model.QueryXY(3, 3).Piece;
			ModelPiece[] after = Play(board, "Hammer", 3, 3);
			ViewBoard.BoostActiveEvent -= active.Add;
			Assert.Equal(new[] { true, false }, active);
			Assert.DoesNotContain(hit, after);
			Assert.Equal(0, Held(Recipes.Hammer));
			// Once none are held, the boost's button leaves the scene.
			Assert.Null(GameObject.Find("BoostHammer"));
			Assert.True(after.All(p => p != null));

			ModelPiece[] scrambled = Play(board, "Scrambler", 0, 0);
			Assert.Equal(0, Held(Recipes.Scrambler));
			// Ordering both arrays by hash code compares them as sets: the scrambler keeps the
			// same pieces but moves at least one.
			Assert.Equal(after.OrderBy(p => p.GetHashCode()), scrambled.OrderBy(p => p.GetHashCode()));
			Assert.NotEqual(after, scrambled);

			ModelCell[] corners = { board.Model.QueryXY(0, 0), board.Model.QueryXY(7, 7) };
			Play(board, "CellSwapper", 0, 0);
			// The cell swapper needs a second tap, on the gem at (7,7).
			Assert.Equal("Pass", (string)game.Request("Slide", ",\"Name\":\"" + board.FindCell(7, 7).Piece.name + "\"")["TextResponseMessage"]);
			GameRun.UntilStill();
			// The ModelCell objects themselves trade places: the cell that was at (7,7) is now
			// found at (0,0).
			Assert.Equal(corners.Reverse(), new[] { board.Model.QueryXY(0, 0), board.Model.QueryXY(7, 7) });
			Assert.Equal(0, Held(Recipes.CellSwapper));
		}

		[Fact]
		public void TheDetonatorSetsOffThePowerUpsTheSuperBoostsLoadTheirEffectsAndMakePowerUpsSetOffAtOnceButNotWhereTheirChecksFail()
		{
			LevelDescription level = App.LocalPlayer.Metagame.DescriptionFromIndex(0);
			// This unreachable goal keeps the level from ending while the boosts are played.
			level.Goals[0].Target = 1000000;
			ViewBoard board = EnterHolding(level, Recipes.MysteryGem, Recipes.Detonator, Recipes.Starwhal);
			// Setting off the flame gem at (3,3) must remove every piece of the 3x3 block from
			// (2,2) to (4,4).
			board.Model.QueryXY(3, 3).Piece.BehaviorDescriptors.Add(Descriptors.dFlameGem);
			List<ModelPiece> blasted = board.Model.QueryRect(true, 2, 4, true, 2, 4).ConvertAll(c => c.Piece);
			Assert.Empty(Play(board, "Detonator", 0, 7).Intersect(blasted));
			Assert.Equal(0, Held(Recipes.Detonator));

			// With base gems listed as not to be scrambled, the mystery gem changes nothing and is
			// not spent.
			board.NoScrambleList.Add(Descriptors.dBaseGem);
			ModelPiece[] before = board.Model.ActiveCells().ConvertAll(c => c.Piece).ToArray();
			Assert.Equal(before, Play(board, "MysteryGem", 0, 0));
			Assert.Equal(1, Held(Recipes.MysteryGem));
			board.NoScrambleList.Clear();

			// plain holds the pieces that were not power-ups before the Starwhal.
			List<ModelPiece> plain = before.Where(p => !p.IsDamageInitiator()).ToList();
			ModelPiece[] after = Play(board, "Starwhal", 0, 0);
			// Exactly six of the plain pieces gain the star gem descriptor, and none of them is
			// left on the board afterwards.
			Assert.Equal(6, plain.Count(p => p.HasDescriptor(Descriptors.dStarGem)));
			Assert.Empty(after.Intersect(plain.Where(p => p.HasDescriptor(Descriptors.dStarGem))));

			ModelPiece[] powerUps = Play(board, "MysteryGem", 0, 0);
			// The second mystery gem turns every piece of the previous board into a power-up. All
			// of them set off, so none remains.
			Assert.All(after, p => Assert.True(p.IsDamageInitiator()));
			Assert.Empty(powerUps.Intersect(after));
			Assert.Equal(0, Held(Recipes.MysteryGem) + Held(Recipes.Starwhal));
		}

		[Fact]
		public void OnAConveyorTheTimeMachineTurnsItsLastStepBackAndTheTideTurnerReversesIt()
		{
			ViewBoard board = EnterHolding(Resources.Load<LevelDescription>("Levels/LEVEL_2_2"), Recipes.TimeMachine, Recipes.TideTurner);
			ModelCell[] before = BoardModelTests.Conveyor(board.Model);

			Play(board, "TimeMachine", 0, 0);
			// The time machine moves each conveyor place's cell one step: the top-left place now
			// holds the cell that was at (4,3).
			Assert.Equal(new[] { before[1], before[2], before[3], before[0] }, BoardModelTests.Conveyor(board.Model));
			Play(board, "TideTurner", 0, 0);
			// The level's single shuffle group, at index 0, now runs in reverse.
			Assert.Equal(EShufflingDirection.Reverse, board.Model.GetShuffleGroups(0).Single().ShuffleDirection);
			Assert.Equal(0, Held(Recipes.TimeMachine) + Held(Recipes.TideTurner));
		}
	}
}
