using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The look of the conveyors' paths that the board's properties point at (the type only: a plain
	/// board has no conveyors).
	/// </summary>
	public class CurrentShuffleVisualization : MonoBehaviour
	{
		// The jewel drawn at a board cell: its child named "x_y".
		public GameObject GetVisualizationAt(int x, int y)
		{
			Transform jewel = transform.Find(x + "_" + y);
			return jewel != null ? jewel.gameObject : null;
		}
	}
}
