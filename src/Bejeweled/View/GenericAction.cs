using Bejeweled.Model;

namespace Bejeweled.View
{
	/// <summary>
	/// A view action with no view work of its own. Its smallest form also takes the place of the spawn
	/// and damage actions the view does not have yet.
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
