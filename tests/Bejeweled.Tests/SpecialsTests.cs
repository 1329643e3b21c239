/*
 * Builds boards with helpers imported statically from BoardModelTests, paints fixed colour
 * layouts, and checks special gems and fixtures: specials made from matches, flame gem blasts,
 * hypercube swaps, rockets, goal toggles, a snake, portals and a reversed conveyor. Most tests
 * build the expected cells from board queries and compare them, sorted, with cells reported by
 * OnPieceDestroyed.
 */
using System.Collections.Generic;
using Bejeweled.Content;
using Bejeweled.Model;
using Bejeweled.Model.Commands;
using UnityEngine;
using Xunit;
using static Bejeweled.Tests.BoardModelTests;

namespace Bejeweled.Tests
{
	public class SpecialsTests
	{
		// A board with no match and no move: colour (x + 2y) mod 6.
		private static readonly string[] Plain = { "RGBYOPRG", "BYOPRGBY", "OPRGBYOP", "RGBYOPRG", "BYOPRGBY", "OPRGBYOP", "RGBYOPRG", "BYOPRGBY" };

		/// <summary>
		/// Either a generated level or a named asset under Resources/Levels is built, then
		/// repainted with the plain layout, so each test starts with no match and no move.
		/// </summary>
		private static ModelBoard Board(string level = null)
		{
			GameRun.Start();
			ModelGame game;
			ModelBoard board = Build(level == null ? Level(8, "SixGems", 100000, 10) : Resources.Load<LevelDescription>("Levels/" + level), out game);
			Paint(board, Plain);
			return board;
		}

		// The cells whose pieces the first damage after a swap destroys.
		private static List<string> FirstDamage(ModelBoard board, ModelCell a, ModelCell b)
		{
			var cells = new List<string>();
			// frame stays -1 until the first destruction, then pins to that board frame, so pieces
			// destroyed by cascades on later frames are left out.
			int frame = -1;
			board.OnPieceDestroyed += (piece, where, why) => {
				if (frame < 0 || frame == board.GetFrameNumber()) {
					frame = board.GetFrameNumber();
					cells.Add(where.X + "," + where.Y);
				}
			};
			Assert.True(Swap(board, a, b));
			cells.Sort();
			return cells;
		}

		private static List<string> Cells(ModelBoard board, params int[] rect)
		{
			// The rect is x-min, x-max, y-min, y-max, as the calls show: Cells(board, 2, 4, 2, 4)
			// is the 3 × 3 square around (3, 3).
			List<string> cells = board.QueryRect(true, rect[0], rect[1], true, rect[2], rect[3]).ConvertAll(c => c.X + "," + c.Y);
			cells.Sort();
			return cells;
		}

		[Fact]
		public void FourFiveLAndTMatchesMakeTheirSpecialGemsAtTheirKeystones()
		{
			ModelBoard board = Board();
			Paint(board, "RRRGOBBB", "PGOYPRPB", "YYYORORB", "BYPBPGPY", "OYBYRPBG", "YOPRPRPB", "BGRGGGGR", "OOOOORYP");
			// Marking every active cell dirty makes the board look for the painted matches. One
			// AdvanceTime then turns them into special gems before they are inspected.
			board.SubmitDirtyCells(board.ActiveCells());
			board.AdvanceTime();

			var made = new List<string>();
			foreach (ModelCell cell in board.ActiveCells().FindAll(c => c.Piece != null && c.Piece.IsDamageInitiator())) {
				made.Add((cell.Piece.IsHyperCube ? "HyperCube" : cell.Piece.HasDescriptor(Descriptors.dStarGem) ? "StarGem" : "FlameGem") + "@" + cell.X + "," + cell.Y + (cell.Piece.HasColor ? "" : ":colourless"));
			}
			made.Sort();
			Assert.Equal(new[] { "FlameGem@3,6", "HyperCube@0,7:colourless", "StarGem@1,2", "StarGem@7,0" }, made.ToArray());
		}

		[Fact]
		public void AFlameGemInAMatchBlastsTheCellsAroundIt()
		{
			ModelBoard board = Board();
			Paint(board, "RGBYOPRG", "BYOPRGBY", "OPRGBYOP", "GRBROPRG", "BYRPRGBY", "OPRGBYOP", "RGBYOPRG", "BYOPRGBY");
			// Swapping (2,3) and (2,4) makes row 3 read G R R R, a match at x 1..3 that includes
			// the flame gem. The first damage is therefore the 3 × 3 block around (3,3) plus
			// (1,3).
			board.QueryXY(3, 3).Piece.BehaviorDescriptors.Add(Descriptors.dFlameGem);

			List<string> blasted = Cells(board, 2, 4, 2, 4);
			blasted.Insert(0, "1,3");
			Assert.Equal(blasted, FirstDamage(board, board.QueryXY(2, 3), board.QueryXY(2, 4)));
		}

		[Fact]
		public void AHypercubeSwappedWithAGemClearsItsColourAndSetsOffTheSpecialGemsItReaches()
		{
			ModelBoard board = Board();
			ModelCell cube = board.QueryXY(3, 3);
			cube.DetachPiece();
			cube.AttachPiece(new ModelPiece(null, new[] { Descriptors.dHyperCube, Descriptors.dTakesMatchDamage, Descriptors.dTakesDetonationDamage }));
			board.QueryXY(6, 5).Piece.BehaviorDescriptors.Add(Descriptors.dFlameGem);
			// The cube gives the otherwise moveless plain board a move, so the swap below is
			// legal.
			Assert.False(board.MoveFinder.NoMovesRemaining(board));

			// Under (x + 2y) mod 6, (4,3) and (6,5) both give colour 4. The flame gem is therefore
			// among the matched pieces, and its blast falls on the same frame; cells already
			// listed are not added twice.
			List<string> cleared = board.QueryMatches(board.QueryXY(4, 3).Piece).ConvertAll(c => c.X + "," + c.Y);
			cleared.Add("3,3");
			cleared.AddRange(Cells(board, 5, 7, 4, 6).FindAll(c => !cleared.Contains(c)));
			cleared.Sort();
			Assert.Equal(cleared, FirstDamage(board, cube, board.QueryXY(4, 3)));
		}

		[Fact]
		public void ARocketHitByAMatchFliesUpItsColumnAndBlastsWhereItLeaves()
		{
			ModelBoard board = Board("LEVEL_1_2");
			ModelCell rocket = board.QueryXY(2, 7);
			Assert.True(rocket.Fixture.IsRocket);
			// The last row's first three cells share a colour, giving a match that covers the
			// rocket at (2,7).
			Paint(board, "RGBYOPRG", "BYOPRGBY", "OPRGBYOP", "RGBYOPRG", "BYOPRGBY", "OPRGBYOP", "RGBYOPRG", "OOOPRGBY");
			var destroyed = new HashSet<string>();
			board.OnPieceDestroyed += (piece, where, why) => destroyed.Add(where.X + "," + where.Y);

			board.SubmitDirtyCells(board.ActiveCells());
			Run(board);

			Assert.Null(rocket.Fixture);
			// Subset, not equality, so cascades may destroy more. Column x = 2 and the area x
			// 1..3, y 0..1 must be among the destroyed cells.
			Assert.Subset(destroyed, new HashSet<string>(Cells(board, 2, 2, 0, 7)));
			Assert.Subset(destroyed, new HashSet<string>(Cells(board, 1, 3, 0, 1)));
		}

		[Fact]
		public void AGoalToggleFlipsWhenHitAndTurnedOffStaysAGoal()
		{
			ModelBoard board = Board("LEVEL_1_3");
			ModelFixture toggle = board.QueryXY(3, 3).Fixture;
			// Row 3 gets three matching cells at x 1..3 over the toggle at (3,3). One AdvanceTime
			// after submitting flips it into a goal.
			Paint(board, "RGBYOPRG", "BYOPRGBY", "OPRGBYOP", "RYYYOPRG", "BYOPRGBY", "OPRGBYOP", "RGBYOPRG", "BYOPRGBY");
			Assert.False(toggle.HasDescriptor(Descriptors.dGoal));

			board.SubmitDirtyCells(board.ActiveCells());
			board.AdvanceTime();
			Assert.True(toggle.HasDescriptor(Descriptors.dGoal));

			Run(board);
			Assert.True(board.CommandFactory.TurnOffGoalToggles(board.ActiveCells()).Submit());
			Run(board);
			Assert.True(toggle.HasDescriptor(Descriptors.dGoal));
			Assert.False(toggle.HasDescriptor(Descriptors.dGoalToggle));
		}

		[Fact]
		public void TheSnakeMovesIntoFreePlacesOnlyAndItsCellsFindTheirNewNeighbours()
		{
			ModelBoard board = Board();
			// Removes the bottom row's cells from x = 1 to 7, leaving free places to the right of
			// the snake at (0,7) and (0,6).
			board.QueryRect(true, 1, 7, true, 7, 7).ForEach(board.DetachCell);
			ModelCell head = board.QueryXY(0, 7), tail = board.QueryXY(0, 6);
			var snake = new SnakeNodeCollection(new List<SnakeNode> { new SnakeNode(head, 0, 7), new SnakeNode(tail, 0, 6) });
			var into = new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(1, 6), new KeyValuePair<int, int>(0, 6) };
			var along = new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(1, 7), new KeyValuePair<int, int>(0, 7) };

			// Moving into (1,6) fails because a cell still stands there. Moving along the emptied
			// row succeeds.
			Assert.False(new SnakeAnchorCommand(board, board.TransitionFactory, null, snake, into).Submit());
			Assert.True(new SnakeAnchorCommand(board, board.TransitionFactory, null, snake, along).Submit());
			Run(board);

			Assert.Same(head, board.QueryXY(1, 7));
			Assert.Same(tail, head.Left);
			// The tail moved from (0,6) to (0,7), leaving (0,6) empty, so the tail has no upper
			// neighbour.
			Assert.Null(tail.Up);
		}

		[Fact]
		public void APortalsDestinationTakesItsPiecesFromWhereThePortalLeads()
		{
			ModelBoard board = Board("LEVEL_2_1");
			// Row 0's match at x 4..6 empties the portal's destination. Two AdvanceTime calls
			// bring the piece from (2,7) to (5,0) and drop the one above into (2,7).
			Paint(board, "RGBYPPPG", "BYOPRGBY", "OPRGBYOP", "RGBYOPRG", "BYOPRGBY", "OPRGBYOP", "RGBYOPRG", "BYOPRGBY");
			ModelPiece source = board.QueryXY(2, 7).Piece, above = board.QueryXY(2, 6).Piece;

			board.SubmitDirtyCells(board.ActiveCells());
			board.AdvanceTime();
			board.AdvanceTime();

			Assert.Same(source, board.QueryXY(5, 0).Piece);
			Assert.Same(above, board.QueryXY(2, 7).Piece);
		}

		[Fact]
		public void AConveyorOnceReversedMovesItsCellsBackAPlaceAfterEachMoveAndTheyFindTheirNewNeighbours()
		{
			ModelBoard board = Board("LEVEL_2_2");
			Paint(board, "RRYROPRG", "BYOPRGBY", "OPRGBYOP", "RGBYOPRG", "BYOPRGBY", "OPRGBYOP", "RGBYOPRG", "BYOPRGBY");
			ModelCell[] loop = Conveyor(board);

			Assert.True(board.CommandFactory.ReverseShuffleDirection().Submit());
			// Swapping (2,0) and (3,0) completes R R R at x 0..2. After that move the reversed
			// conveyor shifts each cell one place, so the loop starts from its old second cell.
			Assert.True(Swap(board, board.QueryXY(2, 0), board.QueryXY(3, 0)));
			Assert.Equal(new[] { loop[1], loop[2], loop[3], loop[0] }, Conveyor(board));
			Assert.Same(loop[0], loop[1].Down);
		}
	}
}
