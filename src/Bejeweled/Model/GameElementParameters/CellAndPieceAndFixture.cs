namespace Bejeweled.Model.GameElementParameters
{
	// The parameters of a board element's action (named by the action and transition factories).
	public class CellAndPieceAndFixture
	{
	}
}
