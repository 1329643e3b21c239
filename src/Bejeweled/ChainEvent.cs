using System.Collections.Generic;

namespace Bejeweled
{
	/// <summary>
	/// An event that stands for the events chained to it later: finished once they all are.
	/// </summary>
	public class ChainEvent : IBoardEvent
	{
		private readonly List<IBoardEvent> Chained = new List<IBoardEvent>();
		private bool Finished;

		public void ChainTo(IBoardEvent target)
		{
			Chained.Add(target);
		}

		public bool IsFinished()
		{
			if (!Finished && Chained.Count > 0)
			{
				Finished = Chained.TrueForAll(e => e == null || e.IsFinished());
			}
			return Finished;
		}
	}
}
