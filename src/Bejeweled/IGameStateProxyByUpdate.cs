using UnityEngine;
using System.Collections.Generic;

namespace Bejeweled
{
	//Impl: BoardScene
	public interface IGameStateProxyByUpdate
	{
		void UpdateScore(int pointDelta);
		void UpdateGoal(GoalDescription goal, int delta, bool isComplete);
		void UpdateLimit(LimitDescription limit, int delta, bool shouldWarn);
		void UpdateLimitTarget(LimitDescription limit, int delta, bool shouldWarn); //sets the value for the first time the skyscrapers target changes with every introduced floor. uses an integer that corresponds to the floor number, but is in essence to set the value of top limit from the biggest connected group of skyscrapers

		void NotifyWinGame();
		void NotifyLoseGame(LossDescription lossDescription);
		void NotifyWinGamePending();
		void NotifyScoringFinalized(bool win, int score, int stars);
		void NotifyScoreRunupInProgress(List<ChainEvent> runupChain);
	}
}
