/*
 * Super-boost command for one cell that builds a wild-bull transition from a loaded view-effect
 * prefab and, once that transition is enqueued, registers itself with the game's last-hurrah
 * queue. The effect concept id is read from the effect factory at construction and returned
 * unchanged through ConceptId.
 */
using System.Collections.Generic;
using Bejeweled.View;
using UnityEngine;


namespace Bejeweled.Model.Commands
{
    public class WildBullCommand : SuperBoostCommand
    {
        private bool PlayerInvoked;
        private ModelGame Game;
        private string EffectConceptId;

        public WildBullCommand(IModelGame game, IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, ModelCell inputCell, bool playerInvoked) : base(board, transitionFactory, effectFactory, new List<ModelCell> { inputCell })
        {
            PlayerInvoked = playerInvoked;
            Game = game as ModelGame;
            EffectConceptId = EffectFactory.GetWildBullViewEffectPrefabConceptId();
        }

        protected override string ConceptId
        {
            get { return EffectConceptId; }
        }

        protected override IModelTransition GetTransition(IBoardEvent fence)
        {
            // LoadedResource must already hold a GameObject here, since the explicit cast throws
            // otherwise; its ViewEffect component is what goes to the transition as the prefab.
            IEffectPrefab effectPrefab = ((GameObject) LoadedResource).GetComponent<ViewEffect>();
            return TransitionFactory.WildBullTransition(fence, InputCells, PlayerInvoked, effectPrefab, EffectFactory, TransitionFactory);
        }

        protected override void OnTransitionEnqued()
        {
            Game.EnqueueLastHurrahCommand(this);
        }
    }
}
