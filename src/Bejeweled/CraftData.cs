using System;

namespace Bejeweled
{
	/// <summary>
	/// A craft in progress as the player's data saves it: what a lab loads it back from (the recipe's key,
	/// when it started, how long it takes in ticks, whether it is done).
	/// </summary>
	[Serializable]
	public class CraftData
	{
		public string Recipe;
		public long StartTime;
		public long Duration;
		public bool Complete;
	}
}
