/*
 * Delegate signatures for inventory changes, spending, unlocks, upgrades and loot awards; all but
 * the spend delegate carry the affected item.
 */
namespace Bejeweled
{
    using Bejeweled.Content;
    using UnityEngine;

    //Inventory
    public delegate void InventoryChangedDelegate(IInventoryItem inventoryType, int newQuanity);
    public delegate void InventorySpendDelegate();
    public delegate void InventoryItemUnlockedDelegate(IUnlockableItem unlockableItem);
    public delegate void InventoryItemUpgradedDelegate(IUpgradeItem upgradeItem);

    public delegate void LootAwardDelegate(IInventoryItem currency, int quantity);
}
