namespace Bejeweled.Model
{
	/// <summary>
	/// One place on a conveyor's path, with the cell that stands there (if any) and the places before
	/// and after it. A cell that reaches it from a place not next to it teleports.
	/// </summary>
	public class ShuffleNode
	{
		// The way a conveyor runs.
		public enum Direction
		{
			Forward,
			Reverse,
		}

		public ShuffleNode(ModelCell attachedCell, int x, int y)
		{
			AttachedCell = attachedCell;
			X = x;
			Y = y;
		}

		public ModelCell AttachedCell { get; set; }
		public int X { get; private set; }
		public int Y { get; private set; }
		public ShuffleNode Next { get; set; }
		public ShuffleNode Previous { get; set; }
		public bool ForwardTeleported { get { return !NextTo(Previous); } }
		public bool ReverseTeleported { get { return !NextTo(Next); } }

		private bool NextTo(ShuffleNode other)
		{
			return System.Math.Abs(other.X - X) + System.Math.Abs(other.Y - Y) == 1;
		}
	}
}
