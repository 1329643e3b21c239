/*
 * Asset data for one reward chest: names, tint, colour and open/closed sprites. Localization IDs
 * are made by adding a fixed prefix to the asset name, so an asset named X gets
 * CharmRewardChest_plural_X.
 */
using UnityEngine;

using Bejeweled.Content;

public class CharmRewardChest : ScriptableObject, IStringExporter
{
    public string chestName;
    public string pluralChestName;

    public Color colorFilter;

    public CharmColor chestColor;

    public Sprite closedChest;
    public Sprite openChestTop;
    public Sprite openChestBottom;


    public string GenerateNameStringID()
    {
        return "CharmRewardChest_" + name;
    }

    public string GeneratePluralNameStringID()
    {
        return "CharmRewardChest_plural_" + name;
    }

    public string GenerateSimpleNameStringID()
    {
        return "CharmRewardChest_simple_" + name;
    }
}
