using System.Collections.Generic;
using Bejeweled.Model;
using UnityEngine;
using Xunit;
using static Bejeweled.Tests.BoardModelTests;

namespace Bejeweled.Tests
{
	public class SpecialsTests
	{
		// A board with no match: colour (x + 2y) mod 6.
		private static readonly string[] Plain = { "RGBYOPRG", "BYOPRGBY", "OPRGBYOP", "RGBYOPRG", "BYOPRGBY", "OPRGBYOP", "RGBYOPRG", "BYOPRGBY" };

		private static ModelBoard Board()
		{
			GameRun.Start();
			ModelGame game;
			ModelBoard board = Build(Level(8, "SixGems", 100000, 10), out game);
			Paint(board, Plain);
			return board;
		}

		// The cells whose pieces the first damage after a swap destroys.
		private static List<string> FirstDamage(ModelBoard board, ModelCell a, ModelCell b)
		{
			var cells = new List<string>();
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
			List<string> cells = board.QueryRect(true, rect[0], rect[1], true, rect[2], rect[3]).ConvertAll(c => c.X + "," + c.Y);
			cells.Sort();
			return cells;
		}

		[Fact]
		public void FourFiveLAndTMatchesMakeTheirSpecialGemsAtTheirKeystones()
		{
			ModelBoard board = Board();
			Paint(board, "RRRGOBBB", "PGOYPRPB", "YYYORORB", "BYPBPGPY", "OYBYRPBG", "YOPRPRPB", "BGRGGGGR", "OOOOORYP");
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

			List<string> cleared = board.QueryMatches(board.QueryXY(4, 3).Piece).ConvertAll(c => c.X + "," + c.Y);
			cleared.Add("3,3");
			cleared.AddRange(Cells(board, 5, 7, 4, 6).FindAll(c => !cleared.Contains(c)));
			cleared.Sort();
			Assert.Equal(cleared, FirstDamage(board, cube, board.QueryXY(4, 3)));
		}
	}
}
