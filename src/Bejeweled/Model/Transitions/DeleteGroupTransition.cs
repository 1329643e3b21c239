/*
 * Deletes a group's pieces in one step: a single delete action records every cell with its piece,
 * each piece is then destroyed under that action, points are scored when the score is positive,
 * and all the cells go to the board as cleared.
 */
using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// Deletes the pieces of a group of cells (a match), scores it and leaves the cells cleared for
	/// the drop.
	/// </summary>
	public class DeleteGroupTransition : ModelTransition, IDamageTransition
	{
		private readonly int CascadeNumber;
		private readonly int Score;
		private readonly IEffectPrefab EffectPrefab;

		public DeleteGroupTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells, int cascadeNumber, int score, IEffectPrefab effectPrefab)
			: base(inputFence, board, inputCells)
		{
			CascadeNumber = cascadeNumber;
			Score = score;
			EffectPrefab = effectPrefab;
		}

		public IBoardEvent DamageInitiated { get; private set; }

		protected override void OnApply()
		{
			// The pieces are captured here, before any DestroyPieceInCell call empties the cells.
			IDamageAction delete = ActionFactory.CreateDeleteGroupAction(InputFence, InputCells, InputCells.ConvertAll(c => c.Piece), CascadeNumber, EffectPrefab);
			DamageInitiated = delete.SplosionTrigger;
			AddAction(delete);
			foreach (ModelCell cell in InputCells) {
				Board.DestroyPieceInCell(cell, delete);
			}
			// A score of 0 or less skips scoring.
			if (Score > 0) {
				Board.ScoreGameplayPoints(delete, InputCells.ToArray(), Score);
			}
			Board.SubmitClearedCells(InputCells);
		}
	}
}
