using Bejeweled.Model;

namespace Bejeweled.View
{
	/// <summary>
	/// A piece whose descriptors changed (a special gem made, a spawn rolled again): in its turn its
	/// view is named after what it is now.
	/// </summary>
	public class UpdatePieceAction : ViewAction
	{
		private readonly ModelPiece Piece;

		public UpdatePieceAction(ViewBoard board, IBoardEvent fence, ModelPiece piece) : base(board, fence)
		{
			Piece = Prepare(piece);
		}

		public override bool ViewIsReady()
		{
			return IsReady(Piece);
		}

		public override void OnStart()
		{
			Activate(Piece).UpdateName();
			FinishAction();
		}
	}
}
