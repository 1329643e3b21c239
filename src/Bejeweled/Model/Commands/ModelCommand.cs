/*
 * Base class for board commands. It holds the board, the transition and effect factories, and the
 * input cells. A command is submitted to one of three board queues only if IsAccepted allows it.
 * Later, ApplyCommand turns it into the transitions that run after the given fence.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Model.Commands
{
    public abstract class ModelCommand : ICommand
    {
        protected IModelBoard Board;
        protected ITransitionFactory TransitionFactory;
        protected IEffectFactory EffectFactory;
        
        /// <summary>
        /// Settable only by the constructor; some subclasses pass null or an empty list.
        /// </summary>
        public List<ModelCell> InputCells { get; private set; }

        public abstract List<IModelTransition> ApplyCommand(IBoardEvent gate);

        protected ModelCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, List<ModelCell> inputCells)
        {
            this.Board = board;
            this.TransitionFactory = transitionFactory;
            this.InputCells = inputCells;
            this.EffectFactory = effectFactory;
        }
        
        /// <summary>
        /// All three Submit methods return false and enqueue nothing when the command is not
        /// accepted; they differ only in which board queue gets the command.
        /// </summary>
        public bool Submit()
        {
            if (!this.IsAccepted())
            {
                return false;
            }
            this.Board.AddCommand(this);
            return true;
        }
        
        public bool SubmitToIdleQueue()
        {
            if (!this.IsAccepted())
            {
                return false;
            }
            this.Board.AddIdleCommand(this);
            return true;
        }
        
        public bool SubmitToImmediateQueue()
        {
            if (!IsAccepted())
            {
                return false;
            }
            Board.AddImmediateCommand(this);
            return true;
        }

        /// <summary>
        /// Default rule: the board holds no locks and no input cell is busy. A null cell list
        /// passes once the lock count is zero.
        /// </summary>
        public virtual bool IsAccepted()
        {
            bool result = Board.GetLockCount() == 0;
            if (result && InputCells != null)
            {
                foreach (ModelCell cell in InputCells)
                {
                    if (Board.CellIsBusy(cell))
                    {
                        result = false;
                        return result;
                    }
                }
            }
            return result;
        }
    }
}
