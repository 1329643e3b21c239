/*
 * Tracks one goal's progress. InitialTarget starts at the description's target and can be changed,
 * and Completed counts progress toward it. Remaining and PercentComplete are clamped: with a
 * target of 20 and 25 completed, they give 0 left and 1. A target of 0 or less reads as complete.
 * Score goals display their target, and other goals display what remains.
 */
using UnityEngine;

namespace Bejeweled.Model
{
	/// <summary>
	/// The state of one goal of the level being played.
	/// </summary>
	public class GoalItem : IGoalState
	{
		public GoalItem(GoalDescription description, int index)
		{
			GoalDescription = description;
			Index = index;
			InitialTarget = description.Target;
		}

		public GoalDescription GoalDescription { get; private set; }
		public int Index { get; private set; }
		public int InitialTarget { get; set; }
		public int Completed { get; set; }

		public string Name { get { return GoalDescription.name; } }
		public int Remaining { get { return Mathf.Max(0, InitialTarget - Completed); } }
		public float PercentComplete { get { return InitialTarget > 0 ? Mathf.Min(1f, (float)Completed / InitialTarget) : 1f; } }
		public int DisplayValue { get { return IsScoreGoal ? InitialTarget : Remaining; } }
		public string DisplayString { get { return DisplayValue.ToString(); } }
		public bool IsComplete { get { return Completed >= InitialTarget; } }
		public Sprite GoalSprite { get { return null; } }
		public bool IsScoreGoal { get { return GoalDescription.IsScoreGoal; } }

		public string GetGoalTypeDescriptionString()
		{
			return IsScoreGoal ? "Score" : GoalDescription.Collect;
		}
	}
}
