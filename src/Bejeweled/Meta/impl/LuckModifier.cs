/*
 * Moves a shared player luck value toward one of two targets each time the game state reports a
 * result: toward the win factor on a win and toward the loss factor on a loss. The constructor
 * subscribes to both events, and Disable removes the same two handlers.
 */
using UnityEngine;

namespace Bejeweled.Meta.impl
{
	public class LuckModifier : ILuckModifier
	{
		private ILuckValue LuckValue;
		private IGameStateProvider GameState;

		private float WinLuckFactor;
		private float LossLuckFactor;
		private float LuckGain;

		public LuckModifier(ILuckValue luckValue, IGameStateProvider gameState, float winLuckFactor, float lossLuckFactor, float luckGain)
		{
			LuckValue = luckValue;
			GameState = gameState;

			GameState.OnGameWon += HandleOnGameWon;
			GameState.OnGameLost += HandleOnGameLost;

			WinLuckFactor = winLuckFactor;
			LossLuckFactor = lossLuckFactor;
			// Gain is the fraction of the remaining distance to the target covered per result, so
			// 0 leaves luck unchanged and 1 jumps straight to the target.
			LuckGain = Mathf.Clamp (luckGain, 0f, 1f);

            float maxLuck = Mathf.Max(LossLuckFactor, WinLuckFactor);
            float minLuck = Mathf.Min(LossLuckFactor, WinLuckFactor);

            // Once luck starts between the two factors, every later lerp with a gain in 0 to 1
            // keeps it in that range.
            LuckValue.PlayerLuck = Mathf.Clamp(LuckValue.PlayerLuck, minLuck, maxLuck);
		}
		
		private void HandleOnGameLost (LossDescription reason)
		{
            // For example, luck 0.5, loss factor 0 and gain 0.25 give 0.5 + (0 - 0.5) * 0.25 =
            // 0.375.
            LuckValue.PlayerLuck = Mathf.Lerp(LuckValue.PlayerLuck, LossLuckFactor, LuckGain);
		}
		
		private void HandleOnGameWon ()
		{
            LuckValue.PlayerLuck = Mathf.Lerp(LuckValue.PlayerLuck, WinLuckFactor, LuckGain);
		}
		
		public ILuckValue GetLuckValue ()
		{
			return LuckValue;
		}
		
		public void Disable()
		{
			GameState.OnGameWon -= HandleOnGameWon;
			GameState.OnGameLost -= HandleOnGameLost;
		}
		
	}
}
