/*
 * Rain deer super boost. After its base class loads the rain deer effect prefab, it returns a rain
 * deer transition. That transition carries the input cells, whether the player invoked it, the
 * prefab's ViewEffect and the descriptors excluded from the effect. It then registers itself with
 * the game for the last hurrah.
 */
using System.Collections.Generic;

using Bejeweled.View;
using Bejeweled.Bundles;
using UnityEngine;

namespace Bejeweled.Model.Commands
{
    public class RainDeerCommand : SuperBoostCommand
    {
        private bool PlayerInvoked;
        private ModelGame Game;
        private List<Descriptor> NoRainDescriptors;
        private string EffectConceptId;
        
        public RainDeerCommand(IModelGame game, IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, List<ModelCell> inputCells, bool playerInvoked, List<Descriptor> noRainDescriptors)
            : base(board, transitionFactory, effectFactory, inputCells)
        {            
            PlayerInvoked = playerInvoked;            
            Game = game as ModelGame;
            // Copied, so later changes to the caller's list do not reach this command.
            this.NoRainDescriptors = new List<Descriptor>(noRainDescriptors);
            // Asset key for the base class's prefab load, fixed at construction.
            EffectConceptId = EffectFactory.GetRainDeerViewEffectPrefabConceptId();
        }

        protected override string ConceptId
        {
            get { return EffectConceptId; }
        }

        protected override IModelTransition GetTransition(IBoardEvent fence)
        {
            // Only reached on the second ApplyCommand call, after the load callback has stored the
            // asset.
            IEffectPrefab effectTemplate = ((GameObject)LoadedResource).GetComponent<ViewEffect>();
            return TransitionFactory.RainDeerTransition(fence, InputCells, PlayerInvoked, effectTemplate, NoRainDescriptors);            
        }

        protected override void OnTransitionEnqued()
        {
            Game.EnqueueLastHurrahCommand(this);
        }
    }        
}
