/*
 * Fires the cannon in one cell by returning a single fire-cannon transition built from that cell
 * and the effect factory. The constructor wraps the given cell in a one-element list.
 */
using System.Collections.Generic;
using UnityEngine;

using Bejeweled.Controller;
using Bejeweled.View;

namespace Bejeweled.Model.Commands
{
    public class FireCannonCommand : ModelCommand
    {
        public FireCannonCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, ModelCell inputCell) : 
            base(board, transitionFactory, effectFactory, new List<ModelCell>() { inputCell })
        {
        }
        
        /// <summary>
        /// Replaces the base lock and busy check: the command is accepted whenever it holds exactly
        /// one cell, even if the board is locked.
        /// </summary>
        public override bool IsAccepted()
        {
            if (InputCells.Count != 1)
            {
                return false;
            }
            return true;
        }
        
        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            // The factory result is cast to IModelTransition before it is returned.
            return new List<IModelTransition>() { (IModelTransition)TransitionFactory.FireCannonTransition(fence, InputCells[0], EffectFactory) };
        }
    }
}
