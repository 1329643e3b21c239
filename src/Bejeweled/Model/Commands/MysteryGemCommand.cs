/*
 * Mystery gem super boost. Through its base class, the effect prefab is loaded before the mystery
 * gem transition is built. That transition receives the input cells, the descriptors excluded from
 * the blaze, the power-up ratios, and the loaded prefab's ViewEffect. After the transition is
 * returned, the command registers itself with the game for the last hurrah.
 */
using System.Collections.Generic;

using Bejeweled.View;
using Bejeweled.Bundles;
using UnityEngine;
using Bejeweled.Boost;

namespace Bejeweled.Model.Commands
{
    public class MysteryGemCommand : SuperBoostCommand
    {
        private List<Descriptor> NoBlazeDescriptors;
        private List<PowerUpRatio> PowerUpList;
        private ModelGame Game;
        private string EffectConceptId;

        public MysteryGemCommand(IModelGame game, IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, List<ModelCell> inputCells, List<Descriptor> noBlazeDescriptors, List<PowerUpRatio> powerUpList)
            : base(board, transitionFactory, effectFactory, inputCells)
        {
            NoBlazeDescriptors = noBlazeDescriptors;
            PowerUpList = powerUpList;
            // Downcast to the concrete ModelGame, which offers EnqueueLastHurrahCommand.
            Game = game as ModelGame;
            // Read once at construction; the base class uses it as the asset key to load.
            EffectConceptId = EffectFactory.GetBlazingSteedViewEffectPrefabConceptId();
        }

        protected override string ConceptId
        {
            get { return EffectConceptId; }
        }

        protected override IModelTransition GetTransition(IBoardEvent fence)
        {
            // Runs only after the base class has stored the loaded asset, which must be a
            // GameObject.
            IEffectPrefab effectTemplate = ((GameObject)LoadedResource).GetComponent<ViewEffect>();
            return TransitionFactory.MysteryGemTransition(fence, InputCells, NoBlazeDescriptors, PowerUpList, effectTemplate);            
        }

        protected override void OnTransitionEnqued()
        {
            Game.EnqueueLastHurrahCommand(this);
        }
    }     
}
