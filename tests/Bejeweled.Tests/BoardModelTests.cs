/*
 * Tests the board model without a scene, with no view objects passed to the board. Build makes a
 * board from a level description, fills it, and advances time. Paint then overwrites the fill with
 * a known colour layout. Each test drives a swap, a scramble or the scorer and checks the result.
 * Each test calls GameRun.Start before building. The helpers are internal, so other test classes
 * can reuse them: those classes use Conveyor to read the LEVEL_2_2 conveyor.
 */
using System.Collections.Generic;
using Bejeweled.Content;
using Bejeweled.Model;
using Bejeweled.View;
using UnityEngine;
using Xunit;

namespace Bejeweled.Tests
{
	public class BoardModelTests
	{
		// The board of a level, built and filled as the game does it.
		internal static ModelBoard Build(LevelDescription level, out ModelGame game, int seed = 1)
		{
			// One Randoms instance, seeded from seed, is handed to both the board and the view
			// action factory.
			var randoms = new Randoms(seed);
			var board = new ModelBoard(level, randoms, new ViewActionFactory(null, level.Palette, randoms), new ViewBlingActionFactory(null), null);
			game = new ModelGame(level, board);
			// Submit returning true only means the fill was accepted. Run then advances the board
			// 100 ticks, so callers get a board after the fill has had time to play out.
			Assert.True(board.CommandFactory.Fill(board.ActiveCells()).Submit());
			Run(board);
			return board;
		}

		internal static void Run(ModelBoard board)
		{
			// This is a fixed count of ticks, not a wait for stillness. Any action still running
			// after 100 ticks is left unfinished.
			for (int i = 0; i < 100; i++) {
				board.AdvanceTime();
			}
		}

		/// <summary>
		/// Builds a size-by-size level with one score goal and one limit. The palette is loaded
		/// from SpawnPalettes/&lt;palette&gt;. With isMoves false the limit is not counted in
		/// moves, and the time-limit test relies on it running out during Build's ticks.
		/// </summary>
		internal static LevelDescription Level(int size, string palette, int goalScore, int moves, bool isMoves = true)
		{
			var level = ScriptableObject.CreateInstance<LevelDescription>();
			level.Width = level.Height = size;
			level.Palette = Resources.Load<SpawnPalette>("SpawnPalettes/" + palette);
			var goal = ScriptableObject.CreateInstance<GoalDescription>();
			goal.Target = goalScore;
			var limit = ScriptableObject.CreateInstance<LimitDescription>();
			limit.Target = moves;
			limit.IsMoves = isMoves;
			limit.Loss = ScriptableObject.CreateInstance<LossDescription>();
			level.Goals = new List<GoalDescription> { goal };
			level.Limits = new List<LimitDescription> { limit };
			return level;
		}

		// Sets the board's pieces from rows of colour letters (R, G, B, Y, O, P); '.' empties a cell.
		internal static void Paint(ModelBoard board, params string[] rows)
		{
			var colours = new Dictionary<char, string> { { 'R', "Red" }, { 'G', "Green" }, { 'B', "Blue" }, { 'Y', "Yellow" }, { 'O', "Orange" }, { 'P', "Purple" } };
			foreach (ModelCell cell in board.ActiveCells()) {
				if (cell.Piece != null) {
					cell.DetachPiece();
				}
				// Rows are indexed by Y, then by X. A cell past the end of its row, or below the
				// last row, becomes '.', so Paint(board, "RG") on a 2x2 board leaves row 1 empty.
				char c = cell.Y < rows.Length && cell.X < rows[cell.Y].Length ? rows[cell.Y][cell.X] : '.';
				if (c != '.') {
					// A letter missing from the colours map throws KeyNotFoundException from the
					// dictionary lookup.
					cell.AttachPiece(new ModelPiece(new[] { Descriptors.FromKey(colours[c]) }, new[] { Descriptors.dTakesMatchDamage, Descriptors.dTakesDetonationDamage }));
				}
			}
		}

		internal static bool Swap(ModelBoard board, ModelCell a, ModelCell b)
		{
			bool swapped = false;
			// Submit only reports that the swap was accepted. Whether it took comes from the
			// callback's ok value once Run has advanced the board. If the callback never fires,
			// the method returns false.
			Assert.True(board.CommandFactory.Swap(a, b, true, (ok, consumed, x, y, why) => swapped = ok, false, false).Submit());
			Run(board);
			return swapped;
		}

		// LEVEL_2_2's conveyor: the cells at its four places, clockwise from the top left.
		internal static ModelCell[] Conveyor(ModelBoard board)
		{
			// The order (3,3), (4,3), (4,4), (3,4) is what the conveyor tests compare against
			// after the cells rotate.
			return new[] { board.QueryXY(3, 3), board.QueryXY(4, 3), board.QueryXY(4, 4), board.QueryXY(3, 4) };
		}

		private static void AssertFullWithoutMatch(ModelBoard board)
		{
			Assert.True(board.ActiveCells().TrueForAll(c => c.Piece != null));
			Assert.False(board.GetMatchMaker().TestMatches(board.ActiveCells()));
		}

		[Fact]
		public void ASwapWithoutAMatchGoesBack()
		{
			GameRun.Start();
			ModelGame game;
			ModelBoard board = Build(Level(5, "ThreeGems", 1000, 10), out game);
			// After swapping (0,0) and (1,0), row 0 reads G B B R G, column 0 reads G G B R G and
			// column 1 reads B B R G R. No line of three forms, so the pieces return, the score
			// stays 0 and all 10 moves remain.
			Paint(board, "BGBRG", "GBRGB", "BRGBR", "RGBRG", "GBRGB");
			ModelPiece a = board.QueryXY(0, 0).Piece, b = board.QueryXY(1, 0).Piece;

			Assert.False(Swap(board, board.QueryXY(0, 0), board.QueryXY(1, 0)));

			Assert.Same(a, board.QueryXY(0, 0).Piece);
			Assert.Same(b, board.QueryXY(1, 0).Piece);
			Assert.Equal(0, game.Score);
			Assert.Equal(10, game.GetLimitRemaining());
		}

		[Fact]
		public void ALevelWithATimeLimitIsLostWhenItsTimeRunsOut()
		{
			GameRun.Start();
			ModelGame lost;
			// The score goal of 1000000 cannot be met, and the single time unit runs out within
			// Build's 100 ticks. The game is already lost when Build returns.
			Build(Level(8, "SixGems", 1000000, 1, false), out lost);
			Assert.True(lost.GameLost);
		}

		[Fact]
		public void ABoardWithNoMoveLeftIsScrambled()
		{
			GameRun.Start();
			ModelGame game;
			ModelBoard board = Build(Level(5, "ThreeGems", 1000, 10), out game);
			// The colours repeat R, G, B along each row, shifted by one per row. The test asserts
			// no swap can make three before the check runs.
			Paint(board, "RGBRG", "GBRGB", "BRGBR", "RGBRG", "GBRGB");
			Assert.True(board.MoveFinder.NoMovesRemaining(board));
			bool noMoves = false;
			board.OnNoMovesRemaining += () => noMoves = true;

			// Marking every cell dirty makes the board re-examine them. The test then expects
			// OnNoMovesRemaining and a scramble leaving the board full, with no standing match and
			// at least one move.
			board.SubmitDirtyCells(board.ActiveCells());
			Run(board);

			Assert.True(noMoves);
			AssertFullWithoutMatch(board);
			Assert.False(board.MoveFinder.NoMovesRemaining(board));
		}

		[Fact]
		public void TheScorerCountsEachPieceOnceTimesTheCascade()
		{
			GameRun.Start();
			ModelGame game;
			ModelBoard board = Build(Level(5, "SixGems", 1000, 10), out game);
			// row is cells (0..2, 0) and column is cells (2, 0..2). They share cell (2,0), which
			// is row[2].
			List<ModelCell> row = board.QueryRect(true, 0, 2, true, 0, 0), column = board.QueryRect(true, 2, 2, true, 0, 2);
			var matches = new List<BoardMatch> { new BoardMatch(BoardMatch.Type.Delete, row, row[2]), new BoardMatch(BoardMatch.Type.Delete, column, row[2]) };

			// Worked number: 3 + 3 cells minus the shared one is 5 pieces. Times the cascade of 3,
			// that is 5 × PointsPerPiece × 3, so a cell in two matches is scored once.
			Assert.Equal(5 * MatchScorer.PointsPerPiece * 3, new MatchScorer().ScoreRegularMatches(matches, 3, new HashSet<ModelCell>()));
		}

		[Fact]
		public void AScrambleThatFindsNoMoveLeavesThePiecesAsTheyWere()
		{
			GameRun.Start();
			ModelGame game;
			// On a 2x2 board painted with four different colours, no arrangement can make a line
			// of three. The scramble must report failure and leave every piece in its cell.
			ModelBoard board = Build(Level(2, "SixGems", 1000, 10), out game);
			Paint(board, "RG", "BY");
			List<ModelPiece> before = board.ActiveCells().ConvertAll(c => c.Piece);
			bool failed = false;
			board.OnScrambleFailed += why => failed = true;

			board.SubmitDirtyCells(board.ActiveCells());
			Run(board);

			Assert.True(failed);
			Assert.Equal(before, board.ActiveCells().ConvertAll(c => c.Piece));
		}
	}
}
