using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The look of the conveyors' paths that the board's properties point at (the type only: a plain
	/// board has no conveyors).
	/// </summary>
	public class CurrentShuffleVisualization : MonoBehaviour
	{
	}
}
