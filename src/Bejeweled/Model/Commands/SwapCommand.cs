/*
 * Validated swap of two cells: IsAccepted requires exactly two cells, neither busy on the board,
 * both non-null and swap neighbors, and ApplyCommand then hands the cells and stored options to
 * the factory's swap transition. The options are fixed at construction and only passed through.
 */
using System.Collections.Generic;


namespace Bejeweled.Model.Commands
{
    public class SwapCommand : ModelCommand
    {
        private OnSwapResultDelegate OnSwapResult;
        private bool RejectIfNoMatch;
        private bool InvisibleSwap;
        private bool Immediate;

        /// <summary>
        /// The optional flags default to false and the callback to null, so callers need supply
        /// only the two cells and rejectIfNoMatch.
        /// </summary>
        public SwapCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, ModelCell inputCellA, ModelCell inputCellB, bool rejectIfNoMatch, OnSwapResultDelegate onSwapResult = null, bool invisibleSwap = false, bool immediate = false) :
            base(board, transitionFactory, effectFactory, new List<ModelCell> { inputCellA, inputCellB })
        {
            this.RejectIfNoMatch = rejectIfNoMatch;
            this.OnSwapResult = onSwapResult;
            this.InvisibleSwap = invisibleSwap;
            this.Immediate = immediate;
        }

        public ModelCell A
        {
            get { return InputCells[0]; }
        }

        public ModelCell B
        {
            get { return InputCells[1]; }
        }

        public override bool IsAccepted()
        {
            // Checked first because A and B index the list directly; with fewer than two cells
            // they would throw.
            if (this.InputCells.Count != 2)
            {
                return false;
            }

            foreach (ModelCell cell in InputCells)
            {
                if (Board.CellIsBusy(cell))
                {
                    return false;
                }
            }

            if (A == null || B == null || !A.IsSwapNeighborOf(B))
            {
                return false;
            }

            return true;
        }

        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            // Returns a one-element list, and the last factory argument is always null from this
            // command.
            IModelTransition transition = TransitionFactory.SwapTransition(fence, EffectFactory, InputCells, RejectIfNoMatch, OnSwapResult, InvisibleSwap, Immediate, null);
            return new List<IModelTransition> { transition };
        }

    }
}
