/*
 * Turns a rocket fixture a quarter turn clockwise, from UP to RIGHT to DOWN to LEFT and back to
 * UP. It sets the new orientation on the model at once and queues an aiming animation behind the
 * rocket's pending actions. It returns no transitions.
 */
using System.Collections.Generic;

using Bejeweled.Model;
using Bejeweled.View;
using Bejeweled.Util.Factory;

namespace Bejeweled.Model.Commands
{
    public class RotateRocketCommand : ModelCommand
    {
        private ModelFixture Rocket;
        
        /// <summary>
        /// The rocket's owner cell becomes the only input cell.
        /// </summary>
        public RotateRocketCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, ModelFixture rocket) :
            base(board, transitionFactory, effectFactory, new List<ModelCell>() { rocket.Owner })
        {
            Rocket = rocket;
        }

        public override bool IsAccepted()
        {
            return true;
        }

        /// <summary>
        /// The orientation changes during ApplyCommand, not through a transition; an orientation
        /// outside the four listed leaves newOr at 0.
        /// </summary>
        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            if (Rocket != null)
            {
                int newOr = 0;
                if (Rocket.Orientation == ModelFixture.UP)
                {
                    newOr = ModelFixture.RIGHT;
                }
                else if (Rocket.Orientation == ModelFixture.RIGHT)
                {
                    newOr = ModelFixture.DOWN;
                }
                else if (Rocket.Orientation == ModelFixture.DOWN)
                {
                    newOr = ModelFixture.LEFT;
                }
                else if (Rocket.Orientation == ModelFixture.LEFT)
                {
                    newOr = ModelFixture.UP;
                }
                Rocket.Orientation = newOr;
                
                // Without a fence, the aim follows the last queued rocket action, or the current
                // one if the queue is empty.
                if (fence == null)
                {
                    if (Rocket.ActionQueue.Count > 0)
                    {
                        fence = Rocket.ActionQueue[Rocket.ActionQueue.Count - 1];
                    }
                    else
                    {
                        fence = Rocket.CurrentAction;
                    }
                }
                Board.BlingActionFactory.AimRocketBlingAction(fence, Rocket, newOr, 0.5f);

            }
            return new List<IModelTransition>();
        }
    }
}
