/*
 * Reverses the shuffle direction of every shuffle group on the board. It returns one reverse
 * transition per group, for each shuffle movement layer. It has no input cells and is always
 * accepted.
 */
using System.Collections.Generic;

using Bejeweled.Model;
using Bejeweled.View;
using Bejeweled.Util.Factory;

namespace Bejeweled.Model.Commands
{
    public class ReverseShuffleDirectionCommand : ModelCommand
    {
        public ReverseShuffleDirectionCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory) :
            base(board, transitionFactory, effectFactory, null)
        {
        }

        public override bool IsAccepted()
        {
            return true;
        }

        /// <summary>
        /// If the board reports null layers, an empty list is returned; a layer with no groups adds
        /// nothing.
        /// </summary>
        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            List<IModelTransition> transitions = new List<IModelTransition>();
            IEnumerable<int> layers = Board.GetAllShuffleMovementLayers();
            if (layers != null)
            {
                foreach (int shuffleLayer in layers)
                {
                    IEnumerable<ShuffleNodeCollection> collections = Board.GetShuffleGroups(shuffleLayer);
                    foreach (ShuffleNodeCollection collection in collections)
                    {
                        IModelTransition transition = TransitionFactory.ReverseShuffleDirectionTransition(fence, collection);
                        transitions.Add(transition);
                    }
                }
            }
            return transitions;
        }
    }
}
