/*
 * Changes the accordion fixture in one cell by returning one set-accordion transition. When a
 * chain event is supplied, that event is chained to the transition's output fence.
 */
using System.Collections.Generic;
using UnityEngine;

using Bejeweled.Controller;
using Bejeweled.View;

namespace Bejeweled.Model.Commands
{
    public class SetAccordionStateCommand : ModelCommand
    {
        private ChainEvent Chain;
        
        public SetAccordionStateCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, ModelCell accordionFixtureCell, ChainEvent chain) : 
            base(board, transitionFactory, effectFactory, new List<ModelCell>() { accordionFixtureCell })
        {
            Chain = chain;
        }

        /// <summary>
        /// Defers entirely to the base rule: no board locks and the accordion cell not busy.
        /// </summary>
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
            List<IModelTransition> result = new List<IModelTransition>();
            IModelTransition transition = this.TransitionFactory.SetAccordionTransition(fence, this.EffectFactory, this.InputCells[0]);
            result.Add(transition);
            // Links the optional chain to the transition's output fence; a null chain is skipped.
            if (Chain != null)
            {
                Chain.ChainTo(transition.OutputFence());
            }
			return result;
        }
    }
}
