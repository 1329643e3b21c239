/*
 * Starwhal super boost. Through its base class, it loads the starwhal effect prefab first. It then
 * returns a starwhal transition built from the input cells, the starwhal parameters and the
 * prefab's ViewEffect. Once the transition is returned, it registers itself with the game for the
 * last hurrah.
 */
using UnityEngine;
using Bejeweled.Bundles;
using Bejeweled.View;
using Bejeweled.Model.GameElementParameters;
using System.Collections.Generic;

namespace Bejeweled.Model.Commands
{
    public class StarwhalCommand : SuperBoostCommand
    {
        private ModelGame Game;
        private StarwhalParameters Data;
        private string EffectConceptId;
        
        public StarwhalCommand(IModelGame game, IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, List<ModelCell> inputCells, StarwhalParameters data) : 
            base(board, transitionFactory, effectFactory, inputCells)
        {
            // Downcast so EnqueueLastHurrahCommand can be called on the concrete ModelGame.
            Game = game as ModelGame;
            Data = data;
            // Read once at construction; it names the prefab the base class loads.
            EffectConceptId = EffectFactory.GetStarwhalViewEffectPrefabConceptId();
        }

        protected override string ConceptId
        {
            get { return EffectConceptId; }
        }

        protected override IModelTransition GetTransition(IBoardEvent fence)
        {
            IEffectPrefab effectTemplate = ((GameObject)LoadedResource).GetComponent<ViewEffect>();
            return TransitionFactory.StarwhalTransition(fence, InputCells, Data, effectTemplate);
        }

        protected override void OnTransitionEnqued()
        {
            Game.EnqueueLastHurrahCommand(this);
        }
    }
}
