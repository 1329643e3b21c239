/*
 * Base class for actions that work on one cell: the constructor prepares the cell, ViewIsReady
 * waits on it, and ActivateView stores its view.
 */
using Bejeweled.Model;

namespace Bejeweled.View
{
    public abstract class SingleCellOptimizedAction : ViewAction
    {
        private ModelCell TheModelCell;
        /// <summary>
        /// Null until ActivateView runs.
        /// </summary>
        protected ViewCell TheViewCell = null;

        protected SingleCellOptimizedAction(ViewBoard board, IBoardEvent fence, ModelCell theCell) : base(board, fence)
        {
            TheModelCell = Prepare(theCell);
        }

        public override bool ViewIsReady()
        {
            return IsReady(TheModelCell);
        }

        public override void ActivateView()
        {
            TheViewCell = Activate(TheModelCell);
        }
    }
}
