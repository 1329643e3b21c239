/*
 * Deletes the piece in one cell. If the cell holds a piece, ApplyCommand returns a single
 * delete-group transition fenced by the given event, with a cascade number and score of 0, and
 * with the hammer boost effect only when asked for. If the cell is empty, it returns no
 * transitions.
 */
using System.Collections.Generic;

namespace Bejeweled.Model.Commands
{
    /// <summary>
    /// Deletes the piece of one cell (with the hammer's effect when asked for); the cell then refills.
    /// </summary>
    public class DeleteOneCommand : ModelCommand
    {
        private bool HammerEffect;

        public DeleteOneCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, ModelCell inputCell, bool hammerEffect) :
            base(board, transitionFactory, effectFactory, new List<ModelCell> { inputCell })
        {
            HammerEffect = hammerEffect;
        }

        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            List<IModelTransition> transitions = new List<IModelTransition>();
            if (InputCells[0].Piece != null)
            {
                transitions.Add(TransitionFactory.DeleteGroupTransition(fence, InputCells, 0, 0, HammerEffect ? EffectFactory.GetHammerBoostEffectPrefab() : null));
            }
            return transitions;
        }
    }
}
