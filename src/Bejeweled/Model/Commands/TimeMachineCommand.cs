/*
 * Accepts unconditionally and produces one time-machine transition over its input cells.
 */
using System.Collections.Generic;


namespace Bejeweled.Model.Commands
{
    public class TimeMachineCommand : ModelCommand
    {
        public TimeMachineCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, List<ModelCell> inputCells) : base(board, transitionFactory, effectFactory, inputCells)
        {
        }

        public override bool IsAccepted()
        {
            return true;
        }

        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            // The effect prefab is fetched from the effect factory on each apply and passed to the
            // transition with the fence and cells.
            IModelTransition transition = TransitionFactory.TimeMachineTransition(fence, InputCells, EffectFactory.GetTimeMachineViewEffectPrefab());
            return new List<IModelTransition> { transition };
        }
    }
}
