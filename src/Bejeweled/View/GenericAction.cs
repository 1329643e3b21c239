using Bejeweled.Model;

namespace Bejeweled.View
{
	/// <summary>
	/// A view action with no view work of its own: it takes its turn and is done. It also stands for
	/// the actions of what the view does not show yet (special gems, fixtures, boosts).
	/// </summary>
	public class GenericAction : ViewAction, ISpawnAction, IDamageAction
	{
		public GenericAction(ViewBoard board, IBoardEvent fence) : base(board, fence)
		{
		}

		public IBoardEvent SplosionTrigger
		{
			get { return this; }
		}

		public void PatchPiece(ISpawnablePiece piece)
		{
		}
	}
}
