/*
 * Applies one special gem's blast as a single detonation action that carries the initiator cell,
 * the detonating piece, the hit cells with their pieces, both effects, the colour, the sequence
 * number and any child detonations; each hit piece is then destroyed under that action, scored if
 * the score is positive, and every cell is submitted as cleared.
 */
using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// A special gem goes off: the pieces of the cells its pattern reaches are deleted and scored, and
	/// the cells cleared.
	/// </summary>
	public class GemDetonationTransition : ModelTransition, IDamageTransition
	{
		private readonly ModelCell Initiator;
		private readonly ModelPiece Detonator;
		private readonly IEffectPrefab EffectPrefab, CauseEffectPrefab;
		private readonly Descriptor InitiatorColor;
		private readonly int SequenceNumber, Score;
		/// <summary>
		/// May be null, the factory's default, and is handed to the action as given.
		/// </summary>
		private readonly List<ModelPiece> ChildDetonations;

		public GemDetonationTransition(IBoardEvent inputFence, IModelBoard board, ModelCell initiator, ModelPiece detonatorPiece, List<ModelCell> inputCells, IEffectPrefab effectPrefab, IEffectPrefab causeEffectPrefab, Descriptor initiatorColor, int sequenceNumber, int score, List<ModelPiece> childDetonationCells)
			: base(inputFence, board, inputCells)
		{
			Initiator = initiator;
			Detonator = detonatorPiece;
			EffectPrefab = effectPrefab;
			CauseEffectPrefab = causeEffectPrefab;
			InitiatorColor = initiatorColor;
			SequenceNumber = sequenceNumber;
			Score = score;
			ChildDetonations = childDetonationCells;
		}

		/// <summary>
		/// Null until OnApply runs, then the detonation action's SplosionTrigger.
		/// </summary>
		public IBoardEvent DamageInitiated { get; private set; }

		protected override void OnApply()
		{
			// The pieces are read here, before the loop below empties the cells.
			IDamageAction detonation = ActionFactory.CreateGemDetonationAction(InputFence, Initiator, Detonator, InputCells, InputCells.ConvertAll(c => c.Piece), EffectPrefab, CauseEffectPrefab, InitiatorColor, SequenceNumber, ChildDetonations);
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
