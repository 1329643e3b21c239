/*
 * Base class for super boost commands that need an effect prefab loaded before they can build
 * their transition. The first ApplyCommand starts an asset bundle load for the subclass's
 * ConceptId and returns no transitions. The load callback stores the asset and submits the same
 * command to the board again. The next ApplyCommand then finds the asset, asks the subclass for
 * its transition and calls OnTransitionEnqued.
 */
using System.Collections.Generic;
using System;

using Bejeweled.Bundles;
using Bejeweled.View;
using UnityEngine;

namespace Bejeweled.Model.Commands
{
    public abstract class SuperBoostCommand : ModelCommand
    {
        private bool IsResourceLoading;
        /// <summary>
        /// Null until the load callback runs; its presence decides which branch ApplyCommand takes.
        /// </summary>
        protected UnityEngine.Object LoadedResource;
        /// <summary>
        /// Asset key used both to prepare and to load the prefab.
        /// </summary>
        protected abstract string ConceptId { get;}
                
        protected SuperBoostCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, List<ModelCell> inputCells)
            : base(board, transitionFactory, effectFactory, inputCells)
        {

        }


        protected abstract IModelTransition GetTransition(IBoardEvent fence);

        protected virtual void OnTransitionEnqued()
        {
            /* no-op */
        }

        /// <summary>
        /// Always accepted, so the command can be resubmitted from the load callback regardless of
        /// board state.
        /// </summary>
        public override bool IsAccepted()
        {
            return true;
        }
        
        public override List<IModelTransition> ApplyCommand(IBoardEvent fence)
        {
            if (LoadedResource == null)
            {
                IsResourceLoading = true;
                AssetBundleManager loader = AssetBundleManager.Instance;
                loader.PrepareLoadAsset(ConceptId);
                // The load is asynchronous: OnEffectPrefabLoaded runs later, and this call returns
                // an empty list now.
                loader.LoadAsset<GameObject>(ConceptId, OnEffectPrefabLoaded);
                //wait for prefab to load
                return new List<IModelTransition>();
            }
            else
            {
                IModelTransition transition = GetTransition(fence);
                // Called after GetTransition, so subclasses register for the last hurrah only once
                // a transition exists.
                OnTransitionEnqued();
                return new List<IModelTransition> { transition };
            }
        }

        private void OnEffectPrefabLoaded(string receivedConceptID, UnityEngine.Object loadedResource)
        {
            LoadedResource = loadedResource;
            IsResourceLoading = false;
            // Requeues this command through the board's normal queue, so the next ApplyCommand
            // takes the loaded branch.
            Board.AddCommand(this);
        }
    }    
}
