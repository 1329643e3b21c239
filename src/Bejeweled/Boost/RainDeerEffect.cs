/*
 * A boost that runs the board's rain deer command. When EnableRaindeerFeature is set, it first
 * records the Raindeers gameplay feature on the model. CanAct allows it only when no uber gem has
 * been used and at least one usable blue piece is on screen.
 */
using System;
using Bejeweled.Model;
using Bejeweled.View;
using Bejeweled.Content;
using UnityEngine.Serialization;
using System.Linq;
using UnityEngine;

namespace Bejeweled.Boost
{
	/// <summary>
	/// Adds a row of Blue Gems to the bottom of the board, simulating the gameboard moving. Gems are shifted up one row.
	/// </summary>
	public class RainDeerEffect : BoostEffect
	{
        public GameObject Prefab;
        public bool EnableRaindeerFeature = true;

		public override int ActiveCellsRequired()
		{
			return 1;
		}

		public override void InvokeActive(ViewBoard board, ViewCell[] cells)
		{
			if (EnableRaindeerFeature)
			{
				board.Model.UseFeature(GameplayFeature.Raindeers);
			}

			board.BoardRainDeerCommand();
		}

        public override bool CanAct(ViewBoard board, ViewCell[] cells)
        {
			var blueFound = false;
			int numCells;

			var boardCells = board.Model.Cells;
			numCells = boardCells.Count;
			for (var i = 0; i < numCells; i++)
			{
				var modelCell = boardCells[i];
				// A cell counts when its on-screen piece has dBlue, dBlue is not in
				// NoScrambleList, and the cell is not frozen. The scan ends at the first such
				// cell; a cell that fails leaves blueFound false.
				if (modelCell.Piece != null && modelCell.OffScreen == false)
				{
					var behaviors = modelCell.Piece.BehaviorDescriptors;

					foreach (Descriptor desc in behaviors)
					{
						if (desc == Descriptors.dBlue)
						{
							if (board.NoScrambleList.Contains(desc))
							{
								blueFound = false;
								break;
							}
							else
							{
								blueFound = true;
								break;
							}
						}
					}

					if (modelCell.IsFrozen)
					{
						blueFound = false;
					}
				}

				if (blueFound)
				{
					break;
				}
			}

            var uberGemUsed = board.UberGemUsed;

            return base.CanAct(board, cells) && !uberGemUsed && blueFound;
        }
	}
}
