/*
 * Asset listing charm reward chests. It is loaded lazily as a singleton from Resources and indexed
 * by chest colour on the first colour lookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Bejeweled.Client;
using Bejeweled.Content;
using Bejeweled.Model;

public class CharmChestList : ScriptableObject, IContentList<CharmRewardChest> {
	public static readonly string ResourceFile = "AllCharmsChest_List";
    public string ContentDirectory;
    public List<CharmRewardChest> AllItems;

    static CharmChestList _instance;
    public static CharmChestList instance
    {
        get
        {
            if (_instance == null)
            {
                // Resources.Load returns null when no asset has that name, so a failed load is
                // tried again on the next access.
                _instance = Resources.Load<CharmChestList>(ResourceFile);
            }
            return _instance;
        }
    }

    Dictionary<CharmColor, CharmRewardChest> chestByColor;

    public Dictionary<CharmColor, CharmRewardChest> ChestByColor
    {
        get
        {
            if (chestByColor == null)
            {
                chestByColor = new Dictionary<CharmColor, CharmRewardChest>(AllItems.Count);
                foreach (var item in AllItems)
                {
                    // Add throws if two chests share a colour. The map is built once, so later
                    // changes to AllItems are not reflected.
                    chestByColor.Add(item.chestColor, item);
                }
            }
            return chestByColor;
        }
    }

    public CharmRewardChest GetChestForColor(CharmColor color)
    {
        // The indexer throws KeyNotFoundException for a colour that has no chest.
        return ChestByColor[color];
    }

    public List<CharmRewardChest> Items() {
        return AllItems;
    }
}
