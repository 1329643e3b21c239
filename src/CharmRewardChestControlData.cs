/*
 * Tuning asset for charm chest drops. InitializeChestData replaces the first three entries of each
 * table with server tunables and uses the current values as defaults. RollForChest then rolls, in
 * order, whether a chest drops for the star count, its rarity and its colour, and keeps the
 * results for later reads. ChestOpenOffer prices opening a chest by the time left until it opens.
 */
using UnityEngine;

using System.Collections.Generic;

using Bejeweled;
using Bejeweled.Content;

public class CharmRewardChestControlData : ScriptableObject
{
    public float[]         dropPercentagesPerStar;
    public float[]         rarityPercentages;
    public int[]           expirationTimeMinutesPerRarity;

    public List<CharmRewardChest> potentialChests;

    public OfferDescription respinOffer;

    public InventoryItem openCurrency;

    public UnlockableInventoryItem    treasureChestFeatureLock;

    private CharmRewardChest latestChestRolled;

    public int latestRarityIndex {get; private set;}

    /// <summary>
    /// Each table needs at least three entries, or these writes throw; call this before rolling so
    /// the rolls use server values.
    /// </summary>
    public void InitializeChestData()
    {
        dropPercentagesPerStar[0] = ServerSideTunablesManager.Instance.GetFloatProperty("ChestDropPercentage1Star", dropPercentagesPerStar[0]);
        dropPercentagesPerStar[1] = ServerSideTunablesManager.Instance.GetFloatProperty("ChestDropPercentage2Star", dropPercentagesPerStar[1]);
        dropPercentagesPerStar[2] = ServerSideTunablesManager.Instance.GetFloatProperty("ChestDropPercentage3Star", dropPercentagesPerStar[2]);

        rarityPercentages[0] = ServerSideTunablesManager.Instance.GetFloatProperty("ChestRarityPercentageCommon",   rarityPercentages[0]);
        rarityPercentages[1] = ServerSideTunablesManager.Instance.GetFloatProperty("ChestRarityPercentageUncommon", rarityPercentages[1]);
        rarityPercentages[2] = ServerSideTunablesManager.Instance.GetFloatProperty("ChestRarityPercentageRare",     rarityPercentages[2]);

        expirationTimeMinutesPerRarity[0] = ServerSideTunablesManager.Instance.GetIntProperty("ChestExpirationMinutesCommon",   expirationTimeMinutesPerRarity[0]);
        expirationTimeMinutesPerRarity[1] = ServerSideTunablesManager.Instance.GetIntProperty("ChestExpirationMinutesUncommon", expirationTimeMinutesPerRarity[1]);
        expirationTimeMinutesPerRarity[2] = ServerSideTunablesManager.Instance.GetIntProperty("ChestExpirationMinutesRare",     expirationTimeMinutesPerRarity[2]);
    }

    public CharmRewardChest RollForChest(int numberOfStars)
    {
        // Reset first, so a failed drop leaves no chest and rarity -1 rather than stale results.
        latestChestRolled = null;

        latestRarityIndex = -1;

        if ( WillSpawnChest(numberOfStars) == false )
        {
            return null;
        }
        
        latestRarityIndex = RollForRarity();
        latestChestRolled = RollForColor();

        return latestChestRolled;
    }

    /// <summary>
    /// Picks uniformly; the upper bound of integer Random.Range is exclusive. Colour does not
    /// depend on rarity, and an empty list makes the indexing throw.
    /// </summary>
    public CharmRewardChest RollForColor()
    {
        int potentialChestsCount = this.potentialChests.Count;
        int chestIndex = Random.Range(0, potentialChestsCount);
        return this.potentialChests[chestIndex];
    }

    /// <summary>
    /// Matches by asset name and returns the first match, or null.
    /// </summary>
    public CharmRewardChest GetChestFromKey(string key)
    {
        for ( int i = 0, iEnd = potentialChests.Count; i < iEnd; i++ )
        {
            if ( potentialChests[i].name == key )
            {
                return potentialChests[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Entries are compared with a roll in 0..1, so they act as fractions. With entry [2] = 0.3,
    /// three stars spawn on a roll of 0.25 and fail on 0.4. A star count above the table length
    /// throws.
    /// </summary>
    private bool WillSpawnChest(int numberOfStars)
    {
        float roll = Random.Range(0f, 1f);
        if (numberOfStars <= 0 || roll > dropPercentagesPerStar[numberOfStars - 1])
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Entries work as rising cumulative thresholds: the result is the first tier whose value is at
    /// least the roll. For [0.7, 0.95, 1.0] and a roll of 0.8 the result is 1. A roll above every
    /// value is clamped to the last tier, and an empty table gives -1.
    /// </summary>
    private int RollForRarity()
    {
        float roll = Random.Range(0f, 1f);

        int numberOfRarityTiers = rarityPercentages.Length;
        int rarityIndex = 0;
        for (; rarityIndex < numberOfRarityTiers && rarityPercentages[rarityIndex] < roll; rarityIndex++);

        if (rarityIndex >= numberOfRarityTiers)
        {
            rarityIndex = numberOfRarityTiers - 1;
        }

        return rarityIndex;
    }

    public class ChestOpenOffer : IOffer
    {
        private System.DateTime openTime;
        private Bejeweled.Content.InventoryItem openCurrency;

        /// <summary>
        /// Cost subtracts UtcNow from this time, so it is treated as UTC.
        /// </summary>
        public ChestOpenOffer(System.DateTime expireTime, InventoryItem currency)
        {
            openTime = expireTime;
            openCurrency = currency;
        }

        #region IOffer
        public string Key()
        {
            return "ChestOpenOffer";
        }

        public string Name()
        {
            return string.Empty;
        }

        public string Description()
        {
            return string.Empty;
        }

        public Dictionary<IContentItem , int> Items()
        {
            return new Dictionary<IContentItem, int>();
        }

        public InventoryItem Currency()
        {
            return openCurrency;
        }

        /// <summary>
        /// Worked out again on every call, so the price drops as the opening time nears.
        /// </summary>
        public int Cost()
        {
            return App.LocalPlayer.Metagame.GetKeyCostForTime(openTime - System.DateTime.UtcNow);
        }

        public string CostString()
        {
            return Cost().ToString();
        }

        public bool IsDurable()
        {
            return false;
        }
        #endregion
    }
}
