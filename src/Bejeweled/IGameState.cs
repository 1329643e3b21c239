/*
 * Gives a read-only view of a running game's outcome flags, current and final scores, goals and
 * limits, on top of IGame.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Bejeweled
{
	public interface IGameState : IGame
	{
		bool GameOver{ get; }
		bool GameWon{ get; }
		bool GameLost{ get; }
		int CurrentScore { get; }
		int FinalScore { get; }

		IEnumerable<IGoalState> Goals { get; }
		IEnumerable<ILimitState> Limits { get; }
		
	}
}
