namespace Bejeweled.Model
{
	/// <summary>
	/// Places a piece in a cell.
	/// </summary>
	public class ModelPiecePlacer
	{
	}
}
