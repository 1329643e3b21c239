/*
 * Accepts unconditionally and turns its input cells into a single swap-cells transition, built by
 * the transition factory and tied to the given fence event.
 */
using System.Collections.Generic;


namespace Bejeweled.Model.Commands
{
    public class SwapCellsCommand : ModelCommand
    {
        public SwapCellsCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, List<ModelCell> inputCells) : base(board, transitionFactory, effectFactory, inputCells)
        {
        }

        public override bool IsAccepted()
        {
            return true;
        }

        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            List<IModelTransition> transitions = new List<IModelTransition>();

            // The cell list is passed on as held; unlike the validated swap command, nothing
            // checks the count or adjacency here.
            IModelTransition transition = TransitionFactory.SwapCellsTransition(fence, InputCells);
            transitions.Add(transition);

            return transitions;
        }
    }
}
