/*
 * Keeps a view effect unfinished until an animation reports completion. It shows its game object
 * through the overlay camera for its lifetime, and on destroy removes it only while a camera
 * controller still exists.
 */
using UnityEngine;

namespace Bejeweled
{
	namespace View
	{
		public class TimeMachineViewEffect : ViewEffect
		{
			bool _isAnimationComplete;

			public override void Start()
			{
				base.Start();
				_isAnimationComplete = false;
				CameraController.Instance.AddToOverlayCamera(gameObject);
			}

			public override void OnDestroy()
			{
				base.OnDestroy();
				if (CameraController.InstanceOrNull != null)
				{
					CameraController.InstanceOrNull.RemoveFromOverlayCamera(gameObject);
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
}
