/*
 * A boost that lets the player pick CellsToSwap cells, two by default, and hands them to the
 * board's SwapCellsCommand. ActiveCellsRequired returns that same field, so changing it changes
 * how many cells are picked, and FilterEligibleCells limits which cells can be picked.
 */
using Bejeweled.Model;
using Bejeweled.View;
using Bejeweled.Content;
using System.Collections.Generic;
using UnityEngine.Serialization;
using UnityEngine;

namespace Bejeweled.Boost
{
    public class SwapCellsEffect : BoostEffect
    {
        public int CellsToSwap = 2;

        public override int ActiveCellsRequired()
        {
            return CellsToSwap;
        }

        public override void InvokeActive(ViewBoard board, ViewCell[] cells)
        {
            board.SwapCellsCommand(cells);
        }

        public override IEnumerable<ModelCell> FilterEligibleCells(IEnumerable<ModelCell> boardCells)
        {
            var cells = new List<ModelCell>();
            // A cell is dropped if it is a spawner, Moveable, Destructable or a portal, or if it
            // holds an accordion, slingshot or pocket fixture. Every other cell is eligible.
            foreach (var boardCell in boardCells)
            {
                if (boardCell.IsSpawner)
                    continue;

                if (boardCell.Moveable)
                    continue;
                if (boardCell.Destructable)
                    continue;
                if (boardCell.IsPortal)
                    continue;

                if (boardCell.Fixture != null && boardCell.Fixture.HasDescriptor(Descriptors.dAccordion))
                    continue;

                if (boardCell.Fixture != null && boardCell.Fixture.HasDescriptor(Descriptors.dSlingshot))
                    continue;

                if (boardCell.Fixture != null && boardCell.Fixture.HasDescriptor(Descriptors.dPocket))
                    continue;

                cells.Add(boardCell);
            }

            return cells;
        }
    }
}
