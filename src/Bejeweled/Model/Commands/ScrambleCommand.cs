/*
 * Scrambles the input cells by returning one scramble transition. The transition carries the
 * random source, the descriptors excluded from scrambling, the player-invoked flag, the effect
 * prefab and the center cell given at construction. The command is always accepted, whatever the
 * board's locks or busy cells.
 */
using System.Collections.Generic;

using Bejeweled.Model;
using Bejeweled.View;
using Bejeweled.Util.Factory;

namespace Bejeweled.Model.Commands
{
    public class ScrambleCommand : ModelCommand
    {
        private IRandoms Randoms;
        private List<Descriptor> NoScrambleDescriptors;
        private IEffectPrefab EffectPrefab;
        private bool PlayerInvoked;
        /// <summary>
        /// Passed through unchanged to the scramble transition, together with the other settings.
        /// </summary>
        private ModelCell centerCell;

        public ScrambleCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, List<ModelCell> inputCells, List<Descriptor> noScrambleDescriptors, IRandoms randoms, bool playerInvoked, IEffectPrefab effectPrefab, ModelCell centerCell) :
            base(board, transitionFactory, effectFactory, inputCells)
        {
            Randoms = randoms;
            NoScrambleDescriptors = noScrambleDescriptors;
            PlayerInvoked = playerInvoked;
            this.EffectPrefab = effectPrefab;
            this.centerCell = centerCell;
        }

        public override bool IsAccepted()
        {
            return true;
        }

        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {            
            IModelTransition transition = this.TransitionFactory.ScrambleTransition(fence, InputCells, Randoms, NoScrambleDescriptors, PlayerInvoked, EffectPrefab, this.centerCell);
            // Exactly one transition, fenced on the incoming event.
            return new List<IModelTransition> { transition };
        }
    }            
}
