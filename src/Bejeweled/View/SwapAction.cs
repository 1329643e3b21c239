/*
 * Animates two cells trading their pieces, either of which may be missing, and can attach a
 * particle effect that follows each piece. The constructor prepares both cells and the pieces that
 * are present. ViewIsReady waits until those pieces are bound and free and both cells are ready.
 * OnStart swaps which cell holds which piece at once, then either eases the pieces across in
 * OnUpdate or, when the cells are teleport-linked, passes updates to teleport visualizers.
 * OnFinish resets the pieces' local positions, ends their movement, and lets any effect play out
 * before it is destroyed.
 */
using Bejeweled.Model;
using System.Collections;
using UnityEngine;

namespace Bejeweled.View
{
    public class SwapAction : ViewAction
    {
        private ModelCell SwapeeAModel, SwapeeBModel;
        private ModelPiece PieceAModel, PieceBModel;

        private ViewPiece PieceA, PieceB;
        private ViewCell swapeeA, swapeeB;

        /// <summary>
        /// Cell world positions taken in OnStart, used as the lerp end points; piece A goes from
        /// A's position to B's and piece B the other way.
        /// </summary>
        private Vector3 swapeeAInitialPosition, swapeeBInitialPosition;

        /// <summary>
        /// True only when the caller asks for an invisible swap and the board setting allows it;
        /// the swap then completes in OnStart with no animation.
        /// </summary>
        private bool InvisibleSwap;
        /// <summary>
        /// Starts as 1/SwapSpeed, so a SwapSpeed of 4 gives 0.25 seconds; OnStart replaces it with
        /// the teleport duration for teleport-linked cells.
        /// </summary>
        private float Duration;
        private float ActiveTime;

        private GameObject _pieceAEffectPrefab;
        private GameObject _pieceBEffectPrefab;
        private GameObject _pieceAEffect;
        private GameObject _pieceBEffect;

        /// <summary>
        /// Set only for teleport-linked cells; while it is non-null, OnUpdate passes time to the
        /// teleport handlers instead of lerping.
        /// </summary>
        private TeleportCellVisualizer teleportVisualizer;
        private TeleportPieceHandler teleportPieceAVisualizer;
        private TeleportPieceHandler teleportPieceBVisualizer;

        public SwapAction(ViewBoard ViewBoard, IBoardEvent fence,
            ModelCell swapeeA, ModelCell swapeeB, ModelPiece pieceA, ModelPiece pieceB, bool invisibleSwap,
            GameObject pieceAEffect = null,
            GameObject pieceBEffect = null)
                : base(ViewBoard, fence)
        {
            Duration = 1f/BoardProperties.Instance.SwapSpeed;
            SwapeeAModel = Prepare(swapeeA);
            SwapeeBModel = Prepare(swapeeB);
            PieceAModel = pieceA;
            PieceBModel = pieceB;
            _pieceAEffectPrefab = pieceAEffect;
            _pieceBEffectPrefab = pieceBEffect;
            // Either piece may be null, for a move into an empty cell; every later step checks for
            // null before using a piece.
            if (PieceAModel != null)
            {
                PieceAModel.PrepareForAction(this);
            }

            if (PieceBModel != null)
            {
                PieceBModel.PrepareForAction(this);
            }

            InvisibleSwap = invisibleSwap && BoardProperties.Instance.ButterfliesInvisibleInTeleporter;
        }

        public override bool ViewIsReady()
        {
            // A piece handle that is not yet bound to a view holds back the swap, so
            // Board.FromHandle below is only reached for bound pieces.
            if (PieceAModel != null && !Board.IsBound(PieceAModel)) return false;
            if (PieceBModel != null && !Board.IsBound(PieceBModel)) return false;

            if (PieceAModel != null)
            {
                ViewPiece view = Board.FromHandle(PieceAModel);
                if (view == null || !view.IsReadyForAction(this)) return false;
            }

            if (PieceBModel != null)
            {
                ViewPiece view = Board.FromHandle(PieceBModel);
                if (view == null || !view.IsReadyForAction(this)) return false;
            }

            return IsReady(SwapeeAModel) && IsReady(SwapeeBModel);
        }

        public override void ActivateView()
        {
            swapeeA = Activate(SwapeeAModel);
            swapeeB = Activate(SwapeeBModel);
            // Either result is null when its piece model is null, so PieceA and PieceB carry the
            // null checks from here on.
            PieceA = Board.FromHandle(PieceAModel);
            PieceB = Board.FromHandle(PieceBModel);
            if (PieceA != null)
            {
                PieceA.BeginAction(this);
            }

            if (PieceB != null)
            {
                PieceB.BeginAction(this);
            }
        }

        public override void OnStart()
        {
            ActiveTime = 0;

            swapeeAInitialPosition = swapeeA.transform.position;
            swapeeBInitialPosition = swapeeB.transform.position;

            // Both pieces are detached before either is reattached, so neither cell still holds
            // its old piece when it receives the other one.
            if (PieceA != null)
            {
                swapeeA.DetachPiece();
            }
            if (PieceB != null)
            {
                swapeeB.DetachPiece();
            }
            

            if (PieceB != null)
            {
                // The model swap happens at the start of the action; the rest of the action only
                // moves the visuals to match.
                swapeeA.AttachPiece(PieceB);
            }
            if (PieceA != null)
            {
                swapeeB.AttachPiece(PieceA);
            }
            
            if (PieceA != null)
            {
                PieceA.BeginMovement();
            }
            if (PieceB != null)
            {
                PieceB.BeginMovement();
            }

            // Spawn effects:
            if (PieceA != null && _pieceAEffectPrefab != null)
            {
                var position = PieceA.transform.position;
                // The effect is placed one unit lower on the z axis than its piece.
                position.z--;
                _pieceAEffect = UnityEngine.Object.Instantiate(_pieceAEffectPrefab, position, Quaternion.identity) as GameObject;
                // The effect is parented with worldPositionStays set to true, so it keeps the
                // position it was given and then follows the piece during the swap.
                _pieceAEffect .transform.SetParent(PieceA.transform, true);
            }
            if (PieceB != null && _pieceBEffectPrefab != null)
            {
                var position = PieceB.transform.position; 
                position.z--;
                _pieceBEffect = UnityEngine.Object.Instantiate(_pieceBEffectPrefab, position, Quaternion.identity) as GameObject;
                _pieceBEffect.transform.SetParent(PieceB.transform, true);
            }

            // A teleport link in either direction is enough to use the teleport visuals for both
            // pieces.
            if (swapeeA.TeleportLinks.Contains(swapeeB) || swapeeB.TeleportLinks.Contains(swapeeA))
            {
                Duration = BoardProperties.Instance.teleportParameters.Duration;
                if (PieceA != null)
                {
                    teleportPieceAVisualizer = new TeleportPieceHandler(
                        PieceA, swapeeA, swapeeB);
                }
                if (PieceB != null)
                {
                    teleportPieceBVisualizer = new TeleportPieceHandler(
                        PieceB, swapeeB, swapeeA);
                }
                // CompleteTeleportSwap is handed over as the completion callback; it clears the
                // visualizers, so later updates fall through to the normal lerp branch.
                teleportVisualizer = new TeleportCellVisualizer(swapeeA, swapeeB,
                    CompleteTeleportSwap);
            }

            if (InvisibleSwap)
            {
                // The pieces have already been reattached above, so finishing here still leaves
                // the model swap done.
                FinishAction();
            }
        }

        public override void OnUpdate(float deltaTime)
        {
            ActiveTime += deltaTime;
            // The rest of this update still runs on the frame that calls FinishAction.
            if (ActiveTime > Duration)
            {
                FinishAction();
            }

            if (teleportVisualizer != null)
            {
                teleportVisualizer.OnUpdate(deltaTime);
                if (teleportPieceAVisualizer != null)
                {
                    teleportPieceAVisualizer.OnUpdate(deltaTime);
                }
                if (teleportPieceBVisualizer != null)
                {
                    teleportPieceBVisualizer.OnUpdate(deltaTime);
                }
            }
            else
            {
                // Alpha is clamped so it stays at 1 once ActiveTime passes Duration; SmoothStep
                // eases it, giving 0.15625 at a quarter of the way through.
                float Alpha = Mathf.Clamp(ActiveTime / Duration, 0f, 1f);
                float InterpolationValue = Mathf.SmoothStep(0, 1, Alpha);

                if (PieceA != null)
                {
                    PieceA.transform.position =
                        Vector3.Lerp(swapeeAInitialPosition, swapeeBInitialPosition, InterpolationValue);
                    // Only piece A is scaled, by the SwapScale curve evaluated at the eased
                    // progress; piece B only changes position.
                    PieceA.transform.localScale = Vector3.one*
                                             BoardProperties.Instance.SwapScale.Evaluate(InterpolationValue);
                }

                if (PieceB != null)
                {
                    PieceB.transform.position =
                        Vector3.Lerp(swapeeBInitialPosition, swapeeAInitialPosition, InterpolationValue);
                }
            }
        }

        public override void OnFinish()
        {
            if (PieceA != null)
            {
                // Setting the local position to zero clears whatever offset the lerp or teleport
                // left behind, relative to the piece's parent transform.
                PieceA.transform.localPosition = Vector3.zero;
                PieceA.EndMovement();
                if (_pieceAEffect != null)
                    AllowFXToComplete(_pieceAEffect, PieceA);
            }
            if (PieceB != null)
            {
                PieceB.transform.localPosition = Vector3.zero;
                PieceB.EndMovement();
                if (_pieceBEffect != null)
                    AllowFXToComplete(_pieceBEffect, PieceB);
            }
        }

        /// <summary>
        /// Called by the teleport cell visualizer when it completes; clearing all three fields
        /// sends later updates to the lerp branch.
        /// </summary>
        private void CompleteTeleportSwap()
        {
            teleportVisualizer = null;
            teleportPieceAVisualizer = null;
            teleportPieceBVisualizer = null;
        }

        private void AllowFXToComplete(GameObject fxObject, ViewPiece obj)
        {
            ParticleSystem fx = fxObject.GetComponentInChildren<ParticleSystem>();

            // The coroutine runs on the piece's own MonoBehaviour, since a plain action cannot
            // start coroutines.
            obj.StartCoroutine(WaitUntilFXAreDoneCoroutine(fx, () =>
            {
                UnityEngine.Object.Destroy(fxObject);
            }));
        }

        private IEnumerator WaitUntilFXAreDoneCoroutine(ParticleSystem fx, System.Action onComplete)
        {
            // Checks the live particle count every half second and destroys the effect only once
            // no particles remain, so it can end up to half a second after the last particle is
            // gone.
            while (fx.particleCount > 0)
            {
                yield return new WaitForSeconds(0.5f);
            }
            onComplete();
        }

    }
}
