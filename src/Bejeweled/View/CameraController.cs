using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The board's camera. Effects darken the board while they play: it is dark while any effect that
	/// began the dark has not ended it (nothing is drawn here; the count is kept), and they kick and
	/// shake it (the last kick and shake are kept).
	/// </summary>
	public class CameraController : MonoBehaviour
	{
		public static int DarkCount { get; private set; }
		public static CameraController Instance { get; private set; }
		public float LastKick, ShakeAmount, ShakeUntil;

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
