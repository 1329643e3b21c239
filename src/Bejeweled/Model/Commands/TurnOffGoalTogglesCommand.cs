/*
 * Wraps its input cells into a single transition that turns off goal toggles, accepting whenever
 * the base command accepts.
 */
using System.Collections.Generic;


namespace Bejeweled.Model.Commands
{
    public class TurnOffGoalTogglesCommand : ModelCommand
    {
        /// <summary>
        /// The incoming sequence is copied into a new list, so later changes to the caller's
        /// collection do not reach this command.
        /// </summary>
        public TurnOffGoalTogglesCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IEnumerable<ModelCell> InputCells) : base(board, transitionFactory, effectFactory, new List<ModelCell>(InputCells))
        {
        }
        
        public override bool IsAccepted()
        {
            if (!base.IsAccepted())
            {
                return false;
            }

            return true;
        }

        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            IModelTransition transition = TransitionFactory.TurnOffGoalTogglesTransition(fence, InputCells);
            return new List<IModelTransition> { transition };
        }
    }
}
