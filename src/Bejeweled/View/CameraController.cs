using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The board's camera. Effects darken the board while they play: it is dark while any effect that
	/// began the dark has not ended it (nothing is drawn here; the count is kept).
	/// </summary>
	public class CameraController : MonoBehaviour
	{
		public static int DarkCount { get; private set; }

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
