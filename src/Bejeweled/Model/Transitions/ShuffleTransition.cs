using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Transitions
{
	/// <summary>
	/// The conveyors of a movement layer take a step; the board then finds the moved cells' new
	/// neighbours and matches.
	/// </summary>
	public class ShuffleTransition : ModelTransition
	{
		private readonly int MovementLayer;

		public ShuffleTransition(IBoardEvent inputFence, IModelBoard board, int movementLayer)
			: base(inputFence, board, board.GetShuffleGroupsCells(movementLayer))
		{
			MovementLayer = movementLayer;
		}

		protected override void OnApply()
		{
			var groups = new List<ShuffleNodeCollection>(Board.GetShuffleGroups(MovementLayer));
			groups.ForEach(g => g.Shuffle());
			AddAction(ActionFactory.CreateShuffleAction(InputFence, groups));
			Board.DirtyConnectivity(this);
			Board.SubmitDirtyCells(InputCells);
		}
	}
}
