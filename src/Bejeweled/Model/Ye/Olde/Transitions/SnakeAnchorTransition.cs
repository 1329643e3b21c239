using System.Collections.Generic;
using Bejeweled.Event;

namespace Bejeweled.Model.Ye.Olde.Transitions
{
	// SnakeAnchorTransition
	// Moves the collection of cells into less-straight-line formation
	public class SnakeAnchorTransition : SingleActionTransition
	{
		private SnakeNodeCollection Snake;
		private List<KeyValuePair<int,int>> ProposedPosition;
		public SnakeAnchorTransition(IBoardEvent inputFence, IModelBoard board, 
			SnakeNodeCollection snakey, List<KeyValuePair<int,int>> proposedPosition)
			:base(inputFence,board,snakey.AttachedCells){
			Snake = snakey;
			ProposedPosition = proposedPosition;
		}
		
		protected override void OnApply ()
		{
			if(Snake.Reposition(Board.CellCollection(),ProposedPosition)){
				// The view action handles the animation; the board only needs to know which cells to update.
				var action = ActionFactory.CreateSnakeAnchorAction(InputFence, Snake);
				SetAction(action);

				Board.DirtyConnectivity(this);
				Board.SubmitDirtyCells(InputCells);
			}
		}
	}
}
