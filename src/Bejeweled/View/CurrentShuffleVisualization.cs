using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The look of the conveyors that the board's properties point at: a shuffle takes ShuffleDuration
	/// seconds; it has no jewels of its own to show (no art).
	/// </summary>
	public class CurrentShuffleVisualization : MonoBehaviour, IShuffleVisualization
	{
		public float ShuffleDuration = 0.5f;

		public float GetShuffleDuration() { return ShuffleDuration; }
		public void ConnectShuffleGroup(ShuffleGroup shuffleGroup) { }
		public void DisconnectShuffleGroup(ShuffleGroup shuffleGroup) { }
		public void SetShuffleGroupVisuals(ShuffleGroup shuffleGroup) { }
		public void BeginMovement(ShuffleGroup shuffleGroup) { }
		public void EndMovement(ShuffleGroup shuffleGroup) { }
		public GameObject GetVisualizationAt(int x, int y) { return null; }
		public IBoardEvent VisualizeDirectionChange(ShuffleGroup shuffleGroup, Model.ShuffleNode.Direction newDirection) { return null; }
	}
}
