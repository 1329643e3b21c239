/*
 * Asset describing a charm colour: its tint, its localised name key and its loot tables.
 */
using UnityEngine;
using Bejeweled.Content;


public class CharmColor : ScriptableObject {
    public Color color = Color.white;
    public string displayStringLocId;
    public SurpriseLootTableDescription[] lootTables;
}
