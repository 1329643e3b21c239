using Bejeweled.Model;
using Bejeweled.View;
using Bejeweled.Content;
using UnityEngine.Serialization;
using System.Linq;
using UnityEngine;

namespace Bejeweled.Boost
{
	public class WildBullEffect : BoostEffect
	{
		
		public override int ActiveCellsRequired()
		{
			return 1;
		}

		public override void InvokeActive(ViewBoard board, ViewCell[] cells)
		{
			// The boost effect requires 1 active cell.  Use the only active cell from the cells array. 

			var cell = (ViewCell)cells[0];
			board.BoardWildBullCommand(cell);
		}

       

		public override bool CanAct(ViewBoard board, ViewCell[] cells)
        {
            var uberGemUsed = board.UberGemUsed;

            return base.CanAct(board, cells) && (cells == null || cells.Length == 1) && !uberGemUsed;
        }
	}
}
