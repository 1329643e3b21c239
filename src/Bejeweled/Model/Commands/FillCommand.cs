/*
 * Fills the input cells by returning a single fill transition from the transition factory, fenced
 * on the given event. It keeps the base acceptance rule, so it is refused while the board holds a
 * lock or any input cell is busy.
 */
using System.Collections.Generic;
using UnityEngine;

using Bejeweled.Model;
using Bejeweled.Controller;
using Bejeweled.View;
using Bejeweled.Model.GameElementParameters;
using Bejeweled.Util.Factory;

namespace Bejeweled.Model.Commands
{
    public class FillCommand : ModelCommand
    {
        public FillCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, List<ModelCell> inputCells) : base(board, transitionFactory, effectFactory, inputCells)
        {
        }

        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            IModelTransition transition = this.TransitionFactory.FillTransition(fence, InputCells);
            return new List<IModelTransition>() { transition };
        }
    }        
}
