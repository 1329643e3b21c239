using Bejeweled.Model;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The view of one conveyor: its shuffle moves its cells' views along the path as its visualization
	/// shows it; after it the cells are named after their new places.
	/// </summary>
	public class ShuffleGroup : MonoBehaviour
	{
		public ShuffleNodeCollection Nodes;
		public IShuffleVisualization Visualization;

		public void BeginShuffle()
		{
			Visualization.BeginMovement(this);
		}

		public void EndShuffle()
		{
			Visualization.EndMovement(this);
			foreach (ShuffleNode node in Nodes.Nodes) {
				if (node.AttachedCell != null) {
					ViewBoard.Instance.FromHandle(node.AttachedCell).UpdateName();
				}
			}
		}
	}
}
