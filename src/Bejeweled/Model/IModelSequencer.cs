using System;

namespace Bejeweled.Model
{
	/// <summary>
	/// A piece's countdown (a frost bomb's): its count now, and each change of it.
	/// </summary>
	public interface IModelSequencer
	{
		int GetCurrentCount();
		event Action<int> OnCounterChanged;
	}
}
