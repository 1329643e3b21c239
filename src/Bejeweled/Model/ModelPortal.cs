namespace Bejeweled.Model
{
	/// <summary>
	/// A portal link from a teleporter destination cell to the cell at DestinationX, DestinationY.
	/// </summary>
	public class ModelPortal
	{
		public int Direction { get; private set; }
		public int DestinationX { get; private set; }
		public int DestinationY { get; private set; }
		public ModelCell Cell { get; set; }

		public ModelPortal(int direction, int x, int y)
		{
			Direction = direction;
			DestinationX = x;
			DestinationY = y;
		}
	}
}
