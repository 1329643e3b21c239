using UnityEngine;

namespace Bejeweled.View
{
	// A shuffle group of the board (a conveyor's loop) and the visualization that draws its jewels.
	public class ShuffleGroup : MonoBehaviour
	{
		public CurrentShuffleVisualization Visualization;
	}
}
