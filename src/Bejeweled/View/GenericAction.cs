using System.Collections.Generic;
using Bejeweled.Model;

namespace Bejeweled.View
{
	/// <summary>
	/// A view action with no view work of its own: it takes its turn on the cells it is given (after
	/// what was shown on them before) and is done. It also stands for the actions of what the view
	/// does not show yet (special gems, fixtures, boosts).
	/// </summary>
	public class GenericAction : ViewAction, ISpawnAction, IDamageAction
	{
		private readonly List<ModelCell> Handles = new List<ModelCell>();

		public GenericAction(ViewBoard board, IBoardEvent fence) : base(board, fence)
		{
		}

		public void UseHandles(IEnumerable<ModelCell> cells)
		{
			foreach (ModelCell cell in cells) {
				Handles.Add(Prepare(cell));
			}
		}

		public override bool ViewIsReady()
		{
			return Handles.TrueForAll(IsReady);
		}

		public override void ActivateView()
		{
			Handles.ForEach(c => Activate(c));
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
