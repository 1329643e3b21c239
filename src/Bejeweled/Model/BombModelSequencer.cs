using System;

namespace Bejeweled.Model
{
	/// <summary>
	/// A frost bomb's countdown from its detonation count: each advance counts one down.
	/// </summary>
	public class BombModelSequencer : IModelSequencer, ISequencer
	{
		private int Count;

		public BombModelSequencer(int count)
		{
			Count = count;
		}

		public event Action<int> OnCounterChanged;

		public int GetCurrentCount() { return Count; }

		public void AdvanceSequenceCount()
		{
			Count--;
			if (OnCounterChanged != null) {
				OnCounterChanged(Count);
			}
		}
	}
}
