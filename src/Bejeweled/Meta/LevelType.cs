using UnityEngine;

namespace Bejeweled.Meta
{
	/// <summary>
	/// Each level has an associated level type. Different levels
	/// have different behaviors.
	/// </summary>
	public enum LevelType
	{
		Campaign,
		DailyChallenge,
		SpecialEvent
	}
}
