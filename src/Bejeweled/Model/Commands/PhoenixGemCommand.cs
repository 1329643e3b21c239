/*
 * Phoenix gem super boost. It waits, through its base class, for the phoenix effect prefab to
 * load. It then returns a phoenix gem transition over the input cells, carrying that effect and
 * the number of gems to promote. Once the transition is returned, the command registers with the
 * game for the last hurrah.
 */
using System.Collections.Generic;

using Bejeweled.View;
using Bejeweled.Bundles;
using UnityEngine;
using Bejeweled.Boost;

namespace Bejeweled.Model.Commands
{
    public class PhoenixGemCommand : SuperBoostCommand
    {
        private int GemsToPromote;
        private ModelGame Game;
        private string EffectConceptId;

        public PhoenixGemCommand(IModelGame game, IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, List<ModelCell> inputCells, int gemsToPromote)
            : base(board, transitionFactory, effectFactory, inputCells)
        {
            GemsToPromote = gemsToPromote;
            Game = game as ModelGame;
            // Taken from the effect factory at construction and used by the base class as the
            // asset key.
            EffectConceptId = EffectFactory.GetPhoenixViewEffectPrefabConceptId();
        }

        protected override string ConceptId
        {
            get { return EffectConceptId; }
        }

        protected override IModelTransition GetTransition(IBoardEvent fence)
        {
            // LoadedResource is set by the base class's load callback before this is called.
            IEffectPrefab effectTemplate = ((GameObject)LoadedResource).GetComponent<ViewEffect>();
            return TransitionFactory.PhoenixGemTransition(fence, this.InputCells, effectTemplate, GemsToPromote);
        }

        protected override void OnTransitionEnqued()
        {
            Game.EnqueueLastHurrahCommand(this);
        }
    }
}
