using UnityEngine;

/// <summary>
/// Spawns the level-end treasure chests on the saga map. So far only the chest rarities that the
/// charm tooltips name are here.
/// </summary>
public class TreasureChestSpawner : MonoBehaviour
{
    public class TreasureChestInstance
    {
        // The string IDs of the chest rarities, in CharmRewardChestControlData's rarity order.
        public static readonly string[] rarityStringIDs = { "ChestRarityCommon", "ChestRarityUncommon", "ChestRarityRare" };
    }
}
