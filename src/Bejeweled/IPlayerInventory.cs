/*
 * Declares the player's stock of items: quantity queries and additions, and spending with success
 * and failure callbacks. It also covers cheat-only direct setting, plus unlock, lock, upgrade and
 * completion state, alongside events for inventory changes, unlocks and upgrades.
 */
using System.Collections.Generic;
using Bejeweled.Persistence;
using Bejeweled.Content;

namespace Bejeweled
{
	public interface IPlayerInventory
	{
		event InventoryChangedDelegate OnInventoryChanged;
		event InventoryItemUnlockedDelegate OnInventoryItemUnlocked;
		event InventoryItemUpgradedDelegate OnInventoryItemUpgraded;

		bool CanAddInventory(IInventoryItem inventoryType);
		int AddInventory(IInventoryItem inventoryType, int quantity);
		int QuantityInInventory(IInventoryItem inventoryType);
		/// <summary>
		/// The spend check and the spend itself are separate calls, and the spend reports through
		/// delegates. A true result from CanSpendInventory is therefore no substitute for handling
		/// the failure callback.
		/// </summary>
		bool CanSpendInventory(IInventoryItem inventoryType);
		void SpendInventory(IInventoryItem inventoryType, InventorySpendDelegate onSuccess, InventorySpendDelegate onFail);
		/// <summary>
		/// These overloads take an explicit quantity; the earlier check and spend forms take none.
		/// </summary>
		bool CanSpendInventory(IInventoryItem inventoryType, int quantity);
		void SpendInventory(IInventoryItem inventoryType, int quantity, InventorySpendDelegate onSuccess, InventorySpendDelegate onFail);
		void SetInventoryDirectForCheat(IInventoryItem inventoryType, int quantity);
		bool IsUnlocked(IUnlockableItem unlockableItem);
		void Unlock(IUnlockableItem unlockableItem);
		void Unlock(List<IUnlockableItem> unlockableItems);
		void Lock(IUnlockableItem unlockableItem);
	    void Upgrade(IUpgradeItem item, int quantity);
	    bool IsCompleted(IUnlockableItem unlockableItem);
	    void Complete(IUnlockableItem unlockableItem);
	}
}
