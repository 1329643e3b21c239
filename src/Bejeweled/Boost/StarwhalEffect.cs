/*
 * A boost that passes a cell count, newDescriptor and a delay to the board's Starwhal command,
 * allowed only while no uber gem has been used.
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
    public class StarwhalEffect : BoostEffect
    {
        [SerializeField] Descriptor newDescriptor;
        [SerializeField] float timeDelayForEffect;
        [SerializeField] int minCellsToChange = 5;
        [SerializeField] int maxCellsToChange = 8;
        [SerializeField] float percentOfBoardToConvert = 0.1f;

        public override int ActiveCellsRequired()
        {
            return 1;
        }

        public override void InvokeActive(ViewBoard board, ViewCell[] cells)
        {
            percentOfBoardToConvert = Mathf.Max(.01f, percentOfBoardToConvert);
            var activeCellsCount = board.ActiveCells.Count();
            // The count is a rounded share of the active cells, clamped to the min and max. For
            // example, 64 cells at 0.1 gives 6.4, which rounds to 6 and stays 6. 100 cells gives
            // 10, which is clamped to 8.
            int cellsToConvert = Mathf.RoundToInt(activeCellsCount * percentOfBoardToConvert);

            cellsToConvert = Mathf.Clamp(cellsToConvert, minCellsToChange, maxCellsToChange);

            board.BoardStarwhalCommand(cellsToConvert, newDescriptor, timeDelayForEffect);
        }

        public override bool CanAct(ViewBoard board, ViewCell[] cells)
        {
            bool uberGemUsed = board.UberGemUsed;

            return base.CanAct(board, cells) && !uberGemUsed;
        }
    }
}
