/*
 * Plays the special detonation when particular pieces are swapped and destroys the affected pieces
 * once every effect has finished. The constructor prepares the swapped pieces, both cells and the
 * destroyed pieces, starts darkening the camera, and creates the chain event that effects report
 * damage through. ActivateView resolves the views that OnStart needs, including
 * DestroyedPiecesView, which every effect gets as its targets. OnStart creates effects on each
 * piece, each cell and the midpoint between the cells. OnUpdate waits until all of them are
 * finished. OnFinish ends the darkening, destroys the piece views, and makes sure the damage chain
 * completes.
 */
using System.Collections.Generic;
using UnityEngine;
using Bejeweled.Model;

namespace Bejeweled.View
{
    public class SwapDetonationAction : ViewAction, IDamageAction
    {
        private List<ModelPiece> ChildDetonationsModel;
        private IAutoSwapMatch SwapAutoMatch;
        /// <summary>
        /// The prepared form of the destroyed pieces, returned by PrepareAll; ViewIsReady and
        /// ActivateView work from it.
        /// </summary>
        private IEnumerable<ModelPiece> DestroyedPieces;
        private List<ModelPiece> IndestructiblePiecesModel;
        private List<ViewPiece> DestroyedPiecesView;

        private ModelCell SwappedPieceCell;
        private ModelCell PartnerPieceCell;

        private ViewPiece SwapPieceView, PartnerPieceView;
        private List<SwapDetonationEffect> EffectInstances;

        /// <summary>
        /// Each created effect's visual event is chained to it, and SplosionTrigger exposes it so
        /// others can wait on the damage.
        /// </summary>
        private ChainEvent DamageTrigger;

        private ViewCell cellA;
        private ViewCell cellB;

        public SwapDetonationAction(ViewBoard ViewBoard, IBoardEvent fence,
            IAutoSwapMatch swapAutoMatch, List<ModelPiece> destroyedPieces,
            List<ModelPiece> inDesctructiblePieces, List<ModelPiece> childDetonationsModel = null)
            : base(ViewBoard, fence)
        {
            ChildDetonationsModel = childDetonationsModel;
            SwapAutoMatch = swapAutoMatch;
            DestroyedPieces = PrepareAll(destroyedPieces);
            IndestructiblePiecesModel = inDesctructiblePieces;
            EffectInstances = new List<SwapDetonationEffect>();

            // The return values are dropped because the pieces are read again from SwapAutoMatch
            // in ViewIsReady and ActivateView.
            Prepare(SwapAutoMatch.SwappedPiece());
            Prepare(SwapAutoMatch.PartnerPiece());

            SwappedPieceCell = Prepare(SwapAutoMatch.CellA());
            PartnerPieceCell = Prepare(SwapAutoMatch.CellB());

            // Paired with EndDark in OnFinish, so the screen stays dark from construction until
            // the action finishes.
            CameraController.BeginDark();

            DamageTrigger = new ChainEvent();
        }

        public IBoardEvent SplosionTrigger
        {
            get { return DamageTrigger; }
        }

        public override bool ViewIsReady()
        {
            if (!IsReady(SwapAutoMatch.SwappedPiece()) ||
                !IsReady(SwapAutoMatch.PartnerPiece())) return false;

            if (!IsReady(SwappedPieceCell) || !IsReady(PartnerPieceCell)) return false;

            // Every destroyed piece must be ready too, because the effects receive all of their
            // views as targets when they are created.
            return IsReadyAll(DestroyedPieces);
        }

        public override void ActivateView()
        {
            // These views are read in OnStart to place effects and in OnFinish to be destroyed.
            SwapPieceView = Activate(SwapAutoMatch.SwappedPiece());
            PartnerPieceView = Activate(SwapAutoMatch.PartnerPiece());

            cellA = Activate(SwappedPieceCell);
            cellB = Activate(PartnerPieceCell);

            // ActivateView has to run before OnStart, since CreateEffect hands this list to every
            // effect.
            DestroyedPiecesView = ActivateAll(DestroyedPieces);
        }

        public override void OnStart()
        {
            foreach (IEffectPrefab prefab in SwapAutoMatch.EffectsSwappedPiece())
            {
                SwapDetonationEffect effect = CreateEffect(prefab, SwapPieceView.transform, 
                    SwapPieceView, PartnerPieceView);
                 EffectInstances.Add(effect);
            }
            foreach (IEffectPrefab prefab in SwapAutoMatch.EffectsPartnerPiece())
            {
                SwapDetonationEffect effect = CreateEffect(prefab, PartnerPieceView.transform, 
                    PartnerPieceView, SwapPieceView);
                 EffectInstances.Add(effect);
            }
            foreach (IEffectPrefab prefab in SwapAutoMatch.EffectsCellA())
            {
                // Cell effects take the pieces that currently sit on the cells, so the first piece
                // is the one on the cell where the effect is placed and the second is the one on
                // the other cell.
                SwapDetonationEffect effect = CreateEffect(prefab, cellA.transform,
                   cellA.Piece, cellB.Piece);
                EffectInstances.Add(effect);
            }
            foreach (IEffectPrefab prefab in SwapAutoMatch.EffectsCellB())
            {
                SwapDetonationEffect effect = CreateEffect(prefab, cellB.transform,
                    cellB.Piece, cellA.Piece);
                EffectInstances.Add(effect);
            }
            foreach (IEffectPrefab prefab in SwapAutoMatch.EffectsSwapMiddle())
            {
                // Middle effects are placed halfway between the two cell positions, with cell B's
                // piece as initiator and cell A's as instigator.
                SwapDetonationEffect effect = CreateEffect(prefab, Vector3.Lerp( cellA.transform.position, cellB.transform.position, 0.5f),
                    cellB.Piece, cellA.Piece);
				// Cells on the same row mean a horizontal swap, so the effect is turned 90 degrees
				// about the z axis to lie along it.
				if (cellA.Y == cellB.Y)
				{
					effect.transform.eulerAngles = new Vector3(0,0,90);
				}
                EffectInstances.Add(effect);
            }
        }

        private SwapDetonationEffect CreateEffect(IEffectPrefab effectToCreate, Transform location, ViewPiece initiator, ViewPiece instigator)
        {
            return CreateEffect(effectToCreate, location.position, initiator, instigator);
        }

        /// <summary>
        /// Returns null when there is no prefab or the instantiated object has no
        /// SwapDetonationEffect; callers add that null to EffectInstances, and OnUpdate skips it.
        /// </summary>
        private SwapDetonationEffect CreateEffect(IEffectPrefab effectToCreate, Vector3 location, ViewPiece initiator, ViewPiece instigator)
        {
            SwapDetonationEffect effect = null;
            if (effectToCreate != null)
            {
                var prefab = effectToCreate.Prefab();
                GameObject go = GameObject.Instantiate(prefab);
                effect = go.GetComponent<SwapDetonationEffect>();
                if (effect != null)
                {
                    if (effect != null)
                    {
                        effect.transform.position = location;
                    }
                    effect.SetInstanceTargets(DestroyedPiecesView);
                    // Indestructible targets are set only when the list has entries, and child
                    // detonation targets only when a list was passed in, since that parameter
                    // defaults to null.
                    if (IndestructiblePiecesModel != null && IndestructiblePiecesModel.Count > 0)
                    {
                        effect.SetInstanceIndestructibleTargets(Board.FromHandles(IndestructiblePiecesModel));
                    }
                    if (ChildDetonationsModel != null)
                    {
                        effect.SetEffectTargets(Board.FromHandles(ChildDetonationsModel));
                    }
                    effect.SetInitiator(initiator);
                    effect.SetInstigator(instigator);
                    // Every effect's visual event is chained to the shared DamageTrigger, so
                    // damage is reported through one event for the whole detonation.
                    DamageTrigger.ChainTo(effect.VisualEvent);
                }
            }
            return effect;
        }

        public override void OnUpdate(float deltaTime)
        {
            foreach (SwapDetonationEffect effect in EffectInstances)
            {
                // One unfinished effect ends the update early; with no effects, or only null ones,
                // the action finishes on its first update.
                if (effect != null && !effect.IsFinished()) return;
            }

            FinishAction();
        }

        public override void OnFinish()
        {

            CameraController.EndDark();

            // Destroyed pieces keep their views until every effect has finished and are removed
            // here together with the two swapped pieces.
            foreach (ViewPiece piece in DestroyedPiecesView)
            {
                ViewPiece.DestroyAction(piece);
            }


            if (SwapPieceView != null)
            {
                ViewPiece.DestroyAction(SwapPieceView);
            }

            if (PartnerPieceView != null)
            {
                ViewPiece.DestroyAction(PartnerPieceView);
            }

            if (!DamageTrigger.IsFinished())
            {
                // When no effect has completed the damage chain, an event that has already been
                // triggered is chained on, so DamageTrigger still receives a fired event.
                TriggerEvent final = new TriggerEvent(); final.Trigger();
                DamageTrigger.ChainTo(final);
            }
        }
    }
}
