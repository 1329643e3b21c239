using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// The cells trade places (each moves to where the next one stands, the last to the first's), with
	/// their pieces and fixtures; the board then finds their new neighbours and matches.
	/// </summary>
	public class SwapCellsTransition : ModelTransition
	{
		public SwapCellsTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells)
			: base(inputFence, board, inputCells)
		{
		}

		protected override void OnApply()
		{
			var targets = new Dictionary<ModelCell, ModelCell>();
			List<int[]> places = InputCells.ConvertAll(c => new[] { c.X, c.Y });
			for (int i = 0; i < InputCells.Count; i++) {
				ModelCell next = InputCells[(i + 1) % InputCells.Count];
				targets[InputCells[i]] = next;
				InputCells[i].RelocateTo(places[(i + 1) % places.Count][0], places[(i + 1) % places.Count][1]);
			}
			AddAction(ActionFactory.SwapCellsAction(InputFence, targets));
			Board.DirtyConnectivity(this);
			Board.SubmitDirtyCells(InputCells);
		}
	}
}
