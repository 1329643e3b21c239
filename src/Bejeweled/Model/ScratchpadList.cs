using System;
using System.Collections.Generic;

namespace Bejeweled.Model
{
	/// <summary>
	/// A list kept for reuse: disposing it empties it.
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
