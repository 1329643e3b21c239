using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// Two swapped pieces that go off together (a hypercube and a gem, or two special gems): the pieces
	/// of the cells they reach are deleted and scored, and the cells cleared.
	/// </summary>
	public class SwapDetonationTransition : ModelTransition, IDamageTransition
	{
		private readonly IAutoSwapMatch Match;
		private readonly List<ModelCell> Indestructible;
		private readonly int Score;
		private readonly List<ModelPiece> ChildDetonations;

		public SwapDetonationTransition(IBoardEvent inputFence, IModelBoard board, IAutoSwapMatch autoSwapMatch, List<ModelCell> destroyedCells, List<ModelCell> inDestructibleDamageBlockerCells, int score, List<ModelPiece> childDetonationsModel)
			: base(inputFence, board, destroyedCells)
		{
			Match = autoSwapMatch;
			Indestructible = inDestructibleDamageBlockerCells;
			Score = score;
			ChildDetonations = childDetonationsModel;
		}

		public IBoardEvent DamageInitiated { get; private set; }

		protected override void OnApply()
		{
			IDamageAction detonation = ActionFactory.CreateSwapDetonationAction(InputFence, Match, InputCells.ConvertAll(c => c.Piece), Indestructible.ConvertAll(c => c.Piece), ChildDetonations);
			DamageInitiated = detonation.SplosionTrigger;
			AddAction(detonation);
			foreach (ModelCell cell in InputCells) {
				Board.DestroyPieceInCell(cell, detonation);
			}
			if (Score > 0) {
				Board.ScoreGameplayPoints(detonation, InputCells.ToArray(), Score);
			}
			Board.SubmitClearedCells(InputCells);
		}
	}
}
