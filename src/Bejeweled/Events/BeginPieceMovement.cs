using Bejeweled.View;

namespace Bejeweled.Events
{
	// Sent when a piece's view begins to move (a swap moves it).
	public class BeginPieceMovement
	{
		public ViewPiece piece;
	}
}
