/*
 * Keeps item quantities, unlock flags, upgrade levels and completion marks in the saved
 * InventoryData, each keyed by the item's Key(). Reading a quantity or unlock flag that was never
 * stored gives the item's initial value, so the first write stores a full value built on that
 * default. Every change calls OnDataChanged on the data, and setting a quantity, unlocking and
 * upgrading also raise an event.
 */
using System.Collections.Generic;
using Bejeweled.Content;
using Bejeweled.Persistence;

namespace Bejeweled.Meta
{
	/// <summary>
	/// The player's inventory over its saved data: an item never touched holds its initial
	/// quantity, and an unlockable never touched is as locked as it is initially.
	/// </summary>
	public class PlayerInventory : IPlayerInventory
	{
		readonly InventoryData Data;

		public event InventoryChangedDelegate OnInventoryChanged;
		public event InventoryItemUnlockedDelegate OnInventoryItemUnlocked;
		public event InventoryItemUpgradedDelegate OnInventoryItemUpgraded;

		public PlayerInventory(InventoryData data)
		{
			Data = data;
		}

		public bool CanAddInventory(IInventoryItem inventoryType)
		{
			return inventoryType != null;
		}

		public int AddInventory(IInventoryItem inventoryType, int quantity)
		{
			// No cap applies here, and a negative amount lowers the quantity. An untouched item
			// with an initial 3 plus 2 stores 5 and returns 5.
			return SetQuantity(inventoryType, QuantityInInventory(inventoryType) + quantity);
		}

		public int QuantityInInventory(IInventoryItem inventoryType)
		{
			int quantity;
			return Data.Quantities.TryGetValue(inventoryType.Key(), out quantity) ? quantity : inventoryType.InitialQuantity();
		}

		public bool CanSpendInventory(IInventoryItem inventoryType)
		{
			return CanSpendInventory(inventoryType, 1);
		}

		public void SpendInventory(IInventoryItem inventoryType, InventorySpendDelegate onSuccess, InventorySpendDelegate onFail)
		{
			SpendInventory(inventoryType, 1, onSuccess, onFail);
		}

		public bool CanSpendInventory(IInventoryItem inventoryType, int quantity)
		{
			// Asking to spend zero or less is always allowed.
			return QuantityInInventory(inventoryType) >= quantity;
		}

		public void SpendInventory(IInventoryItem inventoryType, int quantity, InventorySpendDelegate onSuccess, InventorySpendDelegate onFail)
		{
			if (!CanSpendInventory(inventoryType, quantity))
			{
				if (onFail != null)
				{
					onFail();
				}
				return;
			}
			// The new quantity is computed from the current one, which may still be the item's
			// default.
			SetQuantity(inventoryType, QuantityInInventory(inventoryType) - quantity);
			if (onSuccess != null)
			{
				onSuccess();
			}
		}

		public void SetInventoryDirectForCheat(IInventoryItem inventoryType, int quantity)
		{
			SetQuantity(inventoryType, quantity);
		}

		public bool IsUnlocked(IUnlockableItem unlockableItem)
		{
			bool unlocked;
			return Data.Unlocked.TryGetValue(unlockableItem.Key(), out unlocked) ? unlocked : !unlockableItem.InitiallyLocked();
		}

		public void Unlock(IUnlockableItem unlockableItem)
		{
			Data.Unlocked[unlockableItem.Key()] = true;
			Data.OnDataChanged();
			if (OnInventoryItemUnlocked != null)
			{
				OnInventoryItemUnlocked(unlockableItem);
			}
		}

		public void Unlock(List<IUnlockableItem> unlockableItems)
		{
			foreach (var item in unlockableItems)
			{
				Unlock(item);
			}
		}

		public void Lock(IUnlockableItem unlockableItem)
		{
			Data.Unlocked[unlockableItem.Key()] = false;
			Data.OnDataChanged();
		}

		public void Upgrade(IUpgradeItem item, int quantity)
		{
			int level;
			// An item with no stored level starts from 0, so a first upgrade by 2 stores 2.
			Data.Upgrades.TryGetValue(item.Key(), out level);
			Data.Upgrades[item.Key()] = level + quantity;
			Data.OnDataChanged();
			if (OnInventoryItemUpgraded != null)
			{
				OnInventoryItemUpgraded(item);
			}
		}

		public bool IsCompleted(IUnlockableItem unlockableItem)
		{
			// Only the key's presence counts; the stored value is never read.
			return Data.Completed.ContainsKey(unlockableItem.Key());
		}

		public void Complete(IUnlockableItem unlockableItem)
		{
			Data.Completed[unlockableItem.Key()] = true;
			Data.OnDataChanged();
		}

		int SetQuantity(IInventoryItem inventoryType, int quantity)
		{
			// Every quantity change passes through here, so the data is saved and listeners hear
			// the new total each time.
			Data.Quantities[inventoryType.Key()] = quantity;
			Data.OnDataChanged();
			if (OnInventoryChanged != null)
			{
				OnInventoryChanged(inventoryType, quantity);
			}
			return quantity;
		}
	}
}
