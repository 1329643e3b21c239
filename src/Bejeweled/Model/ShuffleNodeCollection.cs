using System.Collections.Generic;

namespace Bejeweled.Model
{
	/// <summary>
	/// A conveyor: a loop of places whose cells shuffle on one place along it, in its direction, at
	/// each step.
	/// </summary>
	public class ShuffleNodeCollection
	{
		public ShuffleNodeCollection(List<ShuffleNode> nodes)
		{
			Nodes = nodes;
			for (int i = 0; i < nodes.Count; i++) {
				nodes[i].Next = nodes[(i + 1) % nodes.Count];
				nodes[(i + 1) % nodes.Count].Previous = nodes[i];
			}
		}

		public List<ShuffleNode> Nodes { get; private set; }
		public EShufflingDirection ShuffleDirection { get; set; }

		// Each cell moves on to the next place in the conveyor's direction.
		public void Shuffle()
		{
			List<ModelCell> cells = Nodes.ConvertAll(n => n.AttachedCell);
			for (int i = 0; i < Nodes.Count; i++) {
				ShuffleNode to = ShuffleDirection == EShufflingDirection.Forward ? Nodes[i].Next : Nodes[i].Previous;
				to.AttachedCell = cells[i];
				if (cells[i] != null) {
					cells[i].RelocateTo(to.X, to.Y);
				}
			}
		}
	}
}
