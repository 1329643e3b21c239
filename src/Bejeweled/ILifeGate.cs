/*
 * Declares the player-lives contract: current and maximum counts, full and empty checks, and the
 * time until the next life or until lives are full.
 */
using System;
using Bejeweled.Content;

namespace Bejeweled
{
	public interface ILifeGate
	{
		event OnLivesUpdatedDelegate OnLivesUpdated;
		int MaxLives { get; }
		int CurrentLives { get; }
		bool LivesFull (bool forUserDisplay = false);
		bool LivesEmpty (bool forUserDisplay = false);
		int LifeCheck (out TimeSpan timeUntilNextLife, bool forUserDisplay = false);
		void LifeCheckTillFull (out TimeSpan timeUntilLivesFull);
		IPlayerInventory PlayerInventory ();
		int GainLife (int lifeCount = 1);
		/// <summary>
		/// SpendLife returns nothing and reports its outcome through the success or failure
		/// delegate instead.
		/// </summary>
		void SpendLife (InventorySpendDelegate onSuccess, InventorySpendDelegate onFail);
	}
}
