using System;
using System.Collections.Generic;

namespace Bejeweled
{
	/// <summary>
	/// A list kept for reuse as scratch space: disposing of it (the end of a using block) empties it.
	/// </summary>
	public class ScratchpadList<T> : List<T>, IDisposable
	{
		public ScratchpadList(int capacity) : base(capacity)
		{
		}

		public void Dispose()
		{
			Clear();
		}
	}
}
