using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// Combines a match into one cell: the other pieces are deleted and the piece at the location is
	/// changed by modifyPiece (made a special gem); the match is scored and the emptied cells cleared.
	/// </summary>
	public class CombineIntoTransition : ModelTransition, IDamageTransition
	{
		private readonly ModelCell AtLocation;
		private readonly ModifyPieceDelegate ModifyPiece;
		private readonly IEffectPrefab CreationEffect;
		private readonly int Score;

		public CombineIntoTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells, ModelCell atLocation, ModifyPieceDelegate modifyPiece, IEffectPrefab creationEffect, int score)
			: base(inputFence, board, inputCells)
		{
			AtLocation = atLocation;
			ModifyPiece = modifyPiece;
			CreationEffect = creationEffect;
			Score = score;
		}

		public IBoardEvent DamageInitiated { get; private set; }

		protected override void OnApply()
		{
			List<ModelCell> deleted = InputCells.FindAll(c => c != AtLocation && c.Piece != null);
			IDamageAction combine = ActionFactory.CreateCombineGroupAction(InputFence, deleted, deleted.ConvertAll(c => c.Piece), AtLocation);
			DamageInitiated = combine.SplosionTrigger;
			AddAction(combine);
			foreach (ModelCell cell in deleted) {
				Board.DestroyPieceInCell(cell, combine);
			}
			ModelPiece piece = AtLocation.Piece;
			if (ModifyPiece(piece, Board, combine)) {
				AddAction(ActionFactory.CreateUpdatePieceDescriptorsAction(combine, piece, piece.MatchDescriptors, piece.BehaviorDescriptors, CreationEffect));
			}
			if (Score > 0) {
				Board.ScoreGameplayPoints(combine, InputCells.ToArray(), Score);
			}
			Board.SubmitClearedCells(deleted);
		}
	}
}
