using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The board's camera. Effects darken the board while they play: it is dark while any effect that
	/// began the dark has not ended it (nothing is drawn here; the count is kept), and they kick and
	/// shake it (the last kick and shake are kept); what the overlay camera draws in front is kept too.
	/// </summary>
	public class CameraController : MonoBehaviour
	{
		public static int DarkCount { get; private set; }
		public static CameraController Instance { get; private set; }
		public static CameraController InstanceOrNull { get { return Instance; } }
		public float LastKick, ShakeAmount, ShakeUntil;
		public readonly System.Collections.Generic.List<GameObject> Overlay = new System.Collections.Generic.List<GameObject>();

		void Awake()
		{
			Instance = this;
		}

		void OnDestroy()
		{
			if (Instance == this) {
				Instance = null;
			}
		}

		public void AddToOverlayCamera(GameObject effect)
		{
			Overlay.Add(effect);
		}

		public void RemoveFromOverlayCamera(GameObject effect)
		{
			Overlay.Remove(effect);
		}

		public void Kick(float amount)
		{
			LastKick = amount;
		}

		public void ShakeForSeconds(float amount, float seconds)
		{
			ShakeAmount = amount;
			ShakeUntil = Time.time + seconds;
		}

		public static void BeginDark()
		{
			DarkCount++;
		}

		public static void EndDark()
		{
			DarkCount = Mathf.Max(0, DarkCount - 1);
		}
	}
}
