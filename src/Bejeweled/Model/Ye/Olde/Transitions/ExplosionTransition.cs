/*
 * Plays an explosion effect over the input cells as a single view action.
 */
using UnityEngine;
using System.Collections.Generic;
using Bejeweled.Model.Actions;

namespace Bejeweled.Model.Ye.Olde.Transitions
{
    public class ExplosionTransition : ModelTransition 
    {
        private IEffectPrefab EffectPrefab;
        private IViewAction ExplodeAction;

        public ExplosionTransition(IBoardEvent inputFence, IModelBoard board, List<ModelCell> inputCells, IEffectPrefab effectPrefab) 
            : base(inputFence, board, inputCells)
        {
            EffectPrefab = effectPrefab;
            // The action is built at construction, with zero delay, from the fence and cells set
            // by the base constructor; OnApply only registers it.
            ExplodeAction = ActionFactory.CreateExplosionAction(InputFence, InputCells, EffectPrefab, 0f);
        }

        protected override void OnApply()
        {
            AddAction(ExplodeAction);
        }
    }
}
