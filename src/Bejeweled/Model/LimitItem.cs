/*
 * Tracks one moves or time limit. Target starts at the description's target, Used counts what has
 * been spent, and Remaining never drops below 0. IsWarning is true at 5 or fewer left; a target of
 * 30 with 25 used already warns. PercentRemaining is 0 when the target isn't positive.
 */
using UnityEngine;

namespace Bejeweled.Model
{
	/// <summary>
	/// The state of one limit (moves or seconds) of the level being played.
	/// </summary>
	public class LimitItem : ILimitState
	{
		public const int WarningRemaining = 5;

		public LimitItem(LimitDescription description, int index)
		{
			Description = description;
			Index = index;
			Target = description.Target;
		}

		public LimitDescription Description { get; private set; }
		public int Index { get; private set; }
		public int Target { get; set; }
		public int Used { get; set; }

		public string Name { get { return Description.name; } }
		public int Remaining { get { return Mathf.Max(0, Target - Used); } }
		public float PercentRemaining { get { return Target > 0 ? (float)Remaining / Target : 0f; } }
		public int DisplayValue { get { return Remaining; } }
		public string DisplayString { get { return DisplayValue.ToString(); } }
		public bool IsWarning { get { return Remaining <= WarningRemaining; } }
		public bool IsMovesLimit { get { return Description.IsMoves; } }
		public Sprite LimitSprite { get { return null; } }
	}
}
