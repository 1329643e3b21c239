using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// A goal of a level: reach a Target score, or, where Collect names a descriptor, destroy Target
	/// pieces that carry it.
	/// </summary>
	public class GoalDescription : ScriptableObject
	{
		public int Target;
		public string Collect;

		public bool IsScoreGoal
		{
			get { return string.IsNullOrEmpty(Collect); }
		}
	}
}
