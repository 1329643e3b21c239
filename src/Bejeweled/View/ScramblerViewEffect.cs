/*
 * Keeps the object on the overlay camera for its lifetime and reports finished only after the base
 * effect is done and the animation has signalled completion.
 */
namespace Bejeweled.View
{
    using UnityEngine;

    public class ScramblerViewEffect : ViewEffect
    {
        private bool _isAnimationComplete;

        public override void Start()
        {
            base.Start();

            _isAnimationComplete = false;
            CameraController.Instance.AddToOverlayCamera(this.gameObject);
        }
        public override void OnDestroy()
        {
            base.OnDestroy();

            // The controller may already be gone during teardown, so removal is skipped rather
            // than recreating or touching it.
            if (CameraController.InstanceOrNull != null)
            {
                CameraController.InstanceOrNull.RemoveFromOverlayCamera(this.gameObject);
            }
        }

        public void OnAnimationComplete()
        {
            _isAnimationComplete = true;
        }

        public override bool IsFinished()
        {
            return base.IsFinished() && _isAnimationComplete;
        }
    }
}
