using System;

namespace Bejeweled.View
{
	/// <summary>
	/// The link between two teleport-linked cells shown for a swap; it says when the teleport duration
	/// is over.
	/// </summary>
	public class TeleportCellVisualizer
	{
		private readonly Action OnComplete;
		private float Elapsed;

		public TeleportCellVisualizer(ViewCell a, ViewCell b, Action onComplete)
		{
			OnComplete = onComplete;
		}

		public void OnUpdate(float deltaTime)
		{
			Elapsed += deltaTime;
			if (Elapsed >= BoardProperties.Instance.teleportParameters.Duration) {
				OnComplete();
			}
		}
	}
}
