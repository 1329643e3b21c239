/*
 * Declares the calls that seed the starting score, goals and limits, and that report the final
 * score.
 */
using UnityEngine;

namespace Bejeweled
{
	//Impl: BoardModel
	public interface IGameStateProxy
	{
		void BeginScore(int startScore);
		void BeginGoal(GoalDescription limit, int currentValue, int targetValue);
		void BeginLimit(LimitDescription limit, int currentValue, int targetValue);
		void EndScore(int finalScore);
	}
}
