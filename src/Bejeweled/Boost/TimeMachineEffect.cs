/*
 * A boost that runs the board's time machine command and is offered only when the board has a
 * shuffle group, an accordion fixture or a butterfly piece.
 */
using Bejeweled.Model;
using Bejeweled.View;




namespace Bejeweled.Boost
{
	public class TimeMachineEffect : BoostEffect
	{
		public override int ActiveCellsRequired()
		{
			return 1;
		}

		public override bool CanAct(ViewBoard board, ViewCell[] cells)
		{
            // The checks run in order: a ShuffleGroup under the board, then an AccordionFixture,
            // then any cell holding a butterfly piece. Each later check runs only if the earlier
            // ones found nothing. GetComponentInChildren with no extra argument searches only
            // active objects.
            bool result = ((ViewBoard)board).GetComponentInChildren<ShuffleGroup>() != null;
            if (!result) 
                result = ((ViewBoard)board).GetComponentInChildren<AccordionFixture>() != null;
            if (!result)
            {
                //Find if there is any butterflies
                var boardCells = board.Model.Cells;
                var numCells = boardCells.Count;
                for (var i = 0; i < numCells; i++)
                {
                    var modelCell = boardCells[i];
                    if (modelCell.Piece != null && modelCell.Piece.IsButterfly)
                    {
                        result = true;
                        break;
                    }
                }
            }
			return base.CanAct(board,cells) && result;
		}

		public override void InvokeActive(ViewBoard board, ViewCell[] cells)
		{
			board.TimeMachineCommand();
		}
	}
}
