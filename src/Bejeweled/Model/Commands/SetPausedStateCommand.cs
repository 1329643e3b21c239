/*
 * Pauses the board's cascade as soon as the command is applied and returns no transitions. It has
 * an empty input list and is always accepted.
 */
using System.Collections.Generic;

using Bejeweled.Controller;
using Bejeweled.View;

namespace Bejeweled.Model.Commands
{
    public class SetPausedStateCommand : ModelCommand
    {
        public SetPausedStateCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory) :
            base(board, transitionFactory, effectFactory, new List<ModelCell>())
        {            
        }

        public override bool IsAccepted()
        {
            return true;
        }

        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {            
            // Takes effect during ApplyCommand, not through a fenced transition.
            Board.PauseCascadeImmediate();
            return new List<IModelTransition>();            
        }
    }
}
