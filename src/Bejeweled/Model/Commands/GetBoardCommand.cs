/*
 * Wraps the board's active cells into a command whose only output is a get-board transition. That
 * transition carries the view action targets and the start callback given to the constructor. The
 * command is always accepted, so it runs regardless of board locks or busy cells.
 */
using System.Collections.Generic;
using Bejeweled.Controller;
using Bejeweled.View;

namespace Bejeweled.Model.Commands
{
    public class GetBoardCommand : ModelCommand
    {
        private IEnumerable<IViewActionTarget> Targets;
        private GetBoardStartDelegate OnStartAction;
        
        /// <summary>
        /// The input cells are read from the board's active cells once, at construction, not when
        /// the command is applied.
        /// </summary>
        public GetBoardCommand(
            IModelBoard board,
            ITransitionFactory transitionFactory,
            IEffectFactory effectFactory,
            IEnumerable<IViewActionTarget> targets,
            GetBoardStartDelegate onStartAction)
            : base(board, transitionFactory, effectFactory, board.CellCollection().ActiveCells())
        {
            Targets = targets;
            OnStartAction = onStartAction;
        }
        
        public override bool IsAccepted()
        {
            return true;
        }
        
        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            IModelTransition transition = this.TransitionFactory.GetBoardTransition(fence, Targets, OnStartAction);
            return new List<IModelTransition>() { transition };
        }        
    }
}
