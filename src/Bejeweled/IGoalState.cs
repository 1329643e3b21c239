/*
 * Gives the read-only state of one level goal: progress counts, completion flags, display text and
 * sprite, and the GoalDescription it comes from.
 */
using UnityEngine;

namespace Bejeweled
{
	public interface IGoalState
	{
		string Name { get; }
		int Index { get; }
		int Remaining { get; }
		int Completed { get; }
		int InitialTarget { get; }
		float PercentComplete { get; }
		int DisplayValue { get; }
		string DisplayString { get; }

		string GetGoalTypeDescriptionString();

		bool IsComplete { get; }
		Sprite GoalSprite { get; }
		bool IsScoreGoal { get; }
		GoalDescription GoalDescription { get; }
	}
}
