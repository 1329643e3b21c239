using System.Collections.Generic;

namespace Bejeweled.View
{
	/// <summary>
	/// A fence: finished when its own fence and every gate given to it are.
	/// </summary>
	public class FenceAction : ViewAction, IFenceAction
	{
		private readonly List<IBoardEvent> Gates = new List<IBoardEvent>();

		public FenceAction(ViewBoard board, IBoardEvent fence, IEnumerable<IBoardEvent> gates) : base(board, fence)
		{
			AddGates(gates);
		}

		public void AddGate(IBoardEvent gate)
		{
			Gates.Add(gate);
		}

		public void AddGates(IEnumerable<IBoardEvent> gates)
		{
			if (gates != null) {
				Gates.AddRange(gates);
			}
		}

		public IBoardEvent AsGate()
		{
			return this;
		}

		public override bool IsFinished()
		{
			Gates.RemoveAll(g => g == null || g.IsFinished());
			return Gates.Count == 0 && base.IsFinished();
		}
	}
}
