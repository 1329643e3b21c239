using UnityEngine;

using Bejeweled;
using Bejeweled.Content;
using Bejeweled.Events;

/// <summary>
/// Spawns the level-end treasure chests on the saga map: a level's chest is rolled from the stars the
/// player has on it (CharmRewardChestControlData), and waits, closed, until it is opened. It opens
/// for keys (ChestOpenOffer: fewer as its time runs out, none once it is up) and awards a charm of its
/// colour and rarity.
/// </summary>
public class TreasureChestSpawner : MonoBehaviour
{
    public CharmRewardChestControlData controlData;

    // The chest spawned and not yet opened
    public static TreasureChestInstance PendingChest { get; private set; }

    public class TreasureChestInstance
    {
        // The string IDs of the chest rarities, in CharmRewardChestControlData's rarity order.
        public static readonly string[] rarityStringIDs = { "ChestRarityCommon", "ChestRarityUncommon", "ChestRarityRare" };

        public CharmRewardChest chest;
        public int rarity;
        public System.DateTime openTime;
    }

    public void Initialize()
    {
        controlData.InitializeChestData();
    }

    public bool SpawnChestIfPending(LevelDescription level, System.Action spawnCallback)
    {
        CharmRewardChest chest = controlData.RollForChest(App.LocalPlayer.Profile.GetLevelProgress().GetStarsEarnedForLevel(level.SceneFilename));
        if (chest == null)
        {
            return false;
        }
        int rarity = controlData.latestRarityIndex;
        PendingChest = new TreasureChestInstance { chest = chest, rarity = rarity, openTime = System.DateTime.UtcNow.AddMinutes(controlData.expirationTimeMinutesPerRarity[rarity]) };
        if (spawnCallback != null)
        {
            spawnCallback();
        }
        return true;
    }

    // Opens the pending chest if the player has the keys it costs: the charm it awards, else null.
    public CharmDescription OpenPendingChest()
    {
        var offer = new CharmRewardChestControlData.ChestOpenOffer(PendingChest.openTime, controlData.openCurrency);
        if (App.LocalPlayer.Profile.PurchaseOffer(offer, null, null, null) != MTXDecider.PurchaseResultType.Purchased)
        {
            return null;
        }
        var loot = PendingChest.chest.chestColor.lootTables[PendingChest.rarity].Loot.FindAll(l => l.IsAvailableNow());
        var charm = (CharmDescription)loot[Random.Range(0, loot.Count)].Item;
        PendingChest = null;
        charm.AwardThisCharm(1, CharmAwarded.Type.PurchasedChest, offer);
        return charm;
    }
}
