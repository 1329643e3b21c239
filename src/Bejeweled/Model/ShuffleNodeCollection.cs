namespace Bejeweled.Model
{
	/// <summary>
	/// A conveyor of cells that shuffle along a path (a board without conveyors has none).
	/// </summary>
	public class ShuffleNodeCollection
	{
	}
}
