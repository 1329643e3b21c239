using System.Linq;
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
		private static ViewBoard Enter(int level)
		{
			GameRun.Start();
			App.SceneNavigator.GoToLevel(App.LocalPlayer.Metagame.DescriptionFromIndex(level));
			Engine.Run(60);
			return UntilStill();
		}

		private static ViewBoard UntilStill()
		{
			for (int frames = 0; frames < 3000 && !ViewBoard.Instance.IsStill; frames++) {
				Engine.Step();
			}
			return ViewBoard.Instance;
		}

		[Fact]
		public void AnIdleBoardHintsAPossibleMoveAfterTheHintDelayAndASwapHidesIt()
		{
			ViewBoard board = Enter(0);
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
	}
}
