using System.Linq;
using Bejeweled.Content;
using Bejeweled.Model;
using Bejeweled.View;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	// The board's effects in a level's scene, entered as the game enters it.
	public class BoardEffectsTests
	{
		private static ViewBoard Enter(string level)
		{
			GameRun.Start();
			return GameRun.EnterLevel(Resources.Load<LevelDescription>("Levels/" + level));
		}

		[Fact]
		public void AnIdleBoardHintsAPossibleMoveAfterTheHintDelayAndASwapHidesIt()
		{
			ViewBoard board = Enter("LEVEL_1_1");
			HintEffect hint = board.GetComponentInChildren<HintEffect>();
			Engine.Run(30);
			Assert.DoesNotContain(board.ActiveCells, c => c.Piece != null && c.Piece.HintHilighted);

			Engine.Run((int)(BoardProperties.Instance.HintDelayTime * 30));
			// The arrow stands on one of the two pieces of a move left, which lean towards each other, and
			// the pieces they would match are highlighted.
			ViewCell[] leaning = board.ActiveCells.Where(c => c.Piece != null && c.Piece.transform.position != c.transform.position).ToArray();
			Assert.Equal(2, leaning.Length);
			Assert.Contains(board.Model.MoveFinder.GetAllPossibleMoves(board.Model), m => m.A() == leaning[0].Cell && m.B() == leaning[1].Cell);
			Assert.Contains(leaning, c => (c.transform.position - hint.transform.position).magnitude < 1f);
			Assert.True(hint.enabled);
			ViewPiece[] hinted = board.ActiveCells.Where(c => c.Piece != null && c.Piece.HintHilighted).Select(c => c.Piece).ToArray();
			Assert.True(hinted.Length >= 3);

			Assert.True(board.SwapCommand(leaning[0], leaning[1]));
			Assert.False(hint.enabled);
			Assert.All(hinted, p => Assert.False(p != null && p.HintHilighted));
		}
	

		[Fact]
		public void ASpecialSwapShowsEachGemsEffectAndItsPiecesLeaveTheViewWhenTheEffectsEnd()
		{
			ViewBoard board = Enter("LEVEL_1_1");
			ModelCell a = board.Model.QueryXY(3, 3), b = board.Model.QueryXY(4, 3);
			a.Piece.Promote(board.Model, Descriptors.dHyperCube);
			b.Piece.Promote(board.Model, Descriptors.dFlameGem);
			ViewPiece[] shown = board.ActiveCells.Select(c => c.Piece).Where(p => p != null).ToArray();
			Assert.True(board.SwapCommand(board.FromHandle(a), board.FromHandle(b)));

			// The hypercube's lightning strikes (once its glow has grown) and the flame gem blasts, flinging
			// the art of the pieces it reaches, while every piece is still shown.
			HypercubeSwapEffect lightning = null;
			for (int frames = 0; frames < 60 && (lightning == null || lightning.transform.childCount < 2); frames++) {
				Engine.Step();
				lightning = Object.FindObjectOfType<HypercubeSwapEffect>();
			}
			Vector3[] rays = lightning.GetComponentsInChildren<LightningEffectRay>().Select(r => r.Target).ToArray();
			Assert.NotNull(Object.FindObjectOfType<SwapExplosionEffect>());
			Assert.Contains(Object.FindObjectsOfType<FreeFallEffect>(), f => f.enabled && f.name == "Art");
			Assert.All(shown, p => Assert.True(p != null));
			ViewPiece[] struck = lightning.Targets.Distinct().ToArray();
			Assert.True(struck.Length > 9);
			Assert.All(struck, p => Assert.Contains(p.transform.position, rays));

			// Once the effects end, the pieces the rays struck leave the view, and the view shows the model;
			// the flung art goes once it has fallen.
			GameRun.UntilStill();
			Assert.Null(Object.FindObjectOfType<SwapDetonationEffect>());
			Engine.Run(60);
			Assert.Empty(Object.FindObjectsOfType<FreeFallEffect>());
			Assert.All(struck, p => Assert.True(p == null));
			Assert.True(board.Model.ActiveCells().TrueForAll(c => c.Piece != null && board.FromHandle(c).Piece.Model == c.Piece));
		}
	

		[Fact]
		public void AConveyorsShuffleAfterAMoveMovesItsCellsViewsAndTheirPiecesWithTheModel()
		{
			ViewBoard board = Enter("LEVEL_2_2");
			ModelCell[] before = BoardModelTests.Conveyor(board.Model);
			ViewCell[] views = before.Select(board.FromHandle).ToArray();
			IPossibleMove move = board.Model.MoveFinder.GetAllPossibleMoves(board.Model)[0];
			Assert.True(board.SwapCommand(board.FromHandle(move.A()), board.FromHandle(move.B())));
			GameRun.UntilStill();

			Assert.NotEqual(before, BoardModelTests.Conveyor(board.Model));
			Assert.All(views, v => {
				float x, y;
				ViewCell.XYToTransition(v.X, v.Y, out x, out y);
				Assert.Equal(new Vector3(x, y, 0), v.transform.position);
				Assert.Equal("Cell_" + v.X + "_" + v.Y, v.name);
				Assert.Equal(v.Cell.Piece, v.Piece.Model);
			});
		}
	}
}
