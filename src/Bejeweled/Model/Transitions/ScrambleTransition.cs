using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// Scrambles the pieces of the given cells (but those with a no-scramble descriptor) until the
	/// board has no ready-made match and a move to make; when no try gets there, the pieces are put
	/// back and the board is told.
	/// </summary>
	public class ScrambleTransition : ModelTransition
	{
		private const int MaxTries = 100;
		private readonly IRandoms Randoms;
		private readonly List<Descriptor> NoScrambleDescriptors;
		private readonly bool PlayerInvoked;
		private readonly IEffectPrefab EffectPrefab;
		private readonly ModelCell CenterCell;

		public ScrambleTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells, IRandoms randoms, List<Descriptor> noScrambleDescriptors, bool playerInvoked, IEffectPrefab effectPrefab, ModelCell centerCell)
			: base(inputFence, board, inputCells)
		{
			Randoms = randoms;
			NoScrambleDescriptors = noScrambleDescriptors;
			PlayerInvoked = playerInvoked;
			EffectPrefab = effectPrefab;
			CenterCell = centerCell;
		}

		protected override void OnApply()
		{
			List<ModelCell> cells = InputCells.FindAll(c => c.Piece != null && (NoScrambleDescriptors == null || !NoScrambleDescriptors.Exists(c.Piece.HasDescriptor)));
			List<ModelPiece> old = cells.ConvertAll(c => c.Piece);
			var pieces = new List<ModelPiece>(old);
			for (int tries = 0; tries < MaxTries; tries++) {
				cells.ForEach(c => c.DetachPiece());
				for (int i = pieces.Count - 1; i > 0; i--) {
					int j = Randoms.Range(0, i + 1);
					ModelPiece swap = pieces[i];
					pieces[i] = pieces[j];
					pieces[j] = swap;
				}
				for (int i = 0; i < cells.Count; i++) {
					cells[i].AttachPiece(pieces[i]);
				}
				if (!Board.GetMatchMaker().TestMatches(InputCells) && !((ModelBoard)Board).MoveFinder.NoMovesRemaining(Board.CellCollection())) {
					Board.SubmitFilledCells(cells);
					AddAction(ActionFactory.CreateScrambleAction(InputFence, cells, PlayerInvoked, EffectPrefab, CenterCell));
					return;
				}
			}
			cells.ForEach(c => c.DetachPiece());
			for (int i = 0; i < cells.Count; i++) {
				cells[i].AttachPiece(old[i]);
			}
			Board.NotifyScrambleFailed(this);
		}
	}
}
