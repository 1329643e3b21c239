/*
 * Describes one collectable charm: its place in a charm set, an optional achievement link, the
 * tooltip it shows and how it is granted to the local player. The set and index come from
 * SetCharmSet or, failing that, are looked up once through CharmList. GetTooltipText depends on
 * that set and index to choose its text. AwardThisCharm updates the player's inventory and
 * counters and then raises a CharmAwarded event.
 */
using UnityEngine;
using System.Collections.Generic;

using Bejeweled.Content;
using Bejeweled.Events;

using App = Bejeweled.App;

public class CharmDescription : InventoryItem, IUnlockableItem, System.IEquatable<CharmDescription>
{
    /// <summary>
    /// Number of time units shown in the remaining-time text of a date-limited charm tooltip.
    /// </summary>
    private const int TIME_FIELDS = 1;


    /// <summary>
    /// Charm name that CharmList.GetCharmDescription treats as an empty slot and resolves to null.
    /// </summary>
    public const string SPACE_ID = " ";

    public string largeConceptID;

    public bool        initiallyLocked;

    public CharmMoodType llamaReaction;

    private CharmSetDescription _setDescription;

    public IAchievement associatedAchievement {get; private set;}
    public int          indexInSet            {get; private set;}

    /// <summary>
    /// Asks the shared CharmList only when SetCharmSet has not already supplied a set, and keeps
    /// the answer for later calls.
    /// </summary>
    public CharmSetDescription setDescription
    {
        get
        {
            if (_setDescription == null)
            {
                _setDescription = CharmList.instance.allCharmSets.GetSetForCharm(this);
            }
            return _setDescription;
        }
    }

    public void SetAchievement(IAchievement achievement)
    {
        associatedAchievement = achievement;
    }

    /// <summary>
    /// Must run before indexInSet is read, because GetTooltipText and achievement tier lookups use
    /// the index as a position in the set.
    /// </summary>
    public void SetCharmSet(CharmSetDescription charmSet, int index)
    {
        _setDescription = charmSet;
        indexInSet      = index;
    }

    /// <summary>
    /// Picks the first rule that matches. With a set of 5 charms, index 4 always gets the
    /// last-in-set text. Otherwise an achievement's tier text for this index wins, then the set's
    /// override string, then a text built from the chest that drops the set. A negative rarity
    /// leaves the rarity name empty and skips the loot-table date check.
    /// </summary>
    public string GetTooltipText(int rarity)
    {
        if (indexInSet == setDescription.charms.Length - 1)
        {
            return App.Localizer.GetLocalizedString("CharmTooltipLastCharmInSet");
        }

        if (associatedAchievement != null)
        {
            return associatedAchievement.GetDescriptionForTier(indexInSet);
        }

        if (!string.IsNullOrEmpty(setDescription.tooltipOverrideStringID))
        {
            return App.Localizer.GetLocalizedString(setDescription.tooltipOverrideStringID);
        }
        else
        {
            Dictionary<string, string> tooltipParameters = new Dictionary<string, string>();
            // Rarity selects a name from the chest rarity string table, and that name fills the
            // plural chest name.
            tooltipParameters["{RARITY}"] = rarity >= 0 ? App.Localizer.GetLocalizedString(TreasureChestSpawner.TreasureChestInstance.rarityStringIDs[rarity])
                                                        : string.Empty;

            string chestName             = App.Localizer.GetLocalizedString(CharmChestList.instance.ChestByColor[setDescription.setColor]
                                                                            .GeneratePluralNameStringID(), tooltipParameters);
            string tooltip               = "CharmTooltip";

            // The dictionary is reused for the final tooltip, so {RARITY} is cleared and is not
            // passed on to it.
            tooltipParameters.Clear();

            SurpriseLootTableDescription lootTable = rarity >= 0 ? setDescription.setColor.lootTables[rarity] : null;
            // Charms with date-limited loot get current or expired text instead of the default
            // chest text.
            SurpriseLootDescription lootDesc    = lootTable != null ? lootTable.GetLootFromKey(Key(), true) : null;
            if (lootDesc != null && lootDesc.DateRange.DateRestricted)
            {
                if(lootDesc.IsAvailableNow() == true)
                {
                    tooltip = "July2016EventCharmCurrent";

                    System.DateTime? endDate = lootDesc.GetEndDate();
                    if (endDate.HasValue == true)
                    {
                        // Remaining time is measured against local or UTC now, whichever the
                        // loot's date range uses.
                        System.TimeSpan endInTime = endDate.Value -
                            (lootDesc.DateRange.UseLocalTime == true ?
                                System.DateTime.Now : System.DateTime.UtcNow);
                        tooltipParameters["{TIMESTAMP}"] = App.Localizer.GetTimeString(endInTime, TIME_FIELDS, true, false);
                    }
                }
                else
                {
                    tooltip = "July2016EventCharmExpired";
                }
            }

            tooltipParameters["{ITEM_NAME}"] = chestName;


            return App.Localizer.GetLocalizedString(tooltip, tooltipParameters);
        }
    }

    /// <summary>
    /// A first award unlocks the charm and counts it as collected. Set-completion and cheat awards
    /// are not added to the recent-unlock list. A repeat award counts as a duplicate unless it came
    /// from a purchased chest. Either way the full quantity goes into the inventory and is sent in
    /// the event as the duplicate amount, with the flag showing whether this award unlocked it.
    /// </summary>
    public void AwardThisCharm(int quantity, CharmAwarded.Type awardType, Bejeweled.IOffer offer = null)
    {
        Bejeweled.IPlayerInventory inventory = App.LocalPlayer.Profile.GetInventory();

        int amountOfDuplicates = 0;
        bool unlocked = false;

        if (!inventory.IsUnlocked(this))
        {
            inventory.Unlock(this);

            unlocked = true;

            App.LocalPlayer.Profile.GetCounters().Increment(Bejeweled.Counters.CharmsCollected);

            if (awardType != CharmAwarded.Type.SetCompletion
            &&  awardType != CharmAwarded.Type.Cheat)
            {
                App.LocalPlayer.Profile.AddRecentlyUnlockedCharm(name);
            }
        }
        else if (awardType != CharmAwarded.Type.PurchasedChest)
        {
            // Don't include purchases for meta
            // counters duplicateCharmsCollected/totalCharmsCollected
            App.LocalPlayer.Profile.GetCounters().Increment(Bejeweled.Counters.DuplicateCharmsCollected);
        }

        inventory.AddInventory(this, quantity);
        amountOfDuplicates = quantity;

        CharmAwarded charmAwarded = new CharmAwarded(this, amountOfDuplicates, unlocked, awardType, offer);
        App.Instance.EventManager.SendEvent(charmAwarded);
    }

    public bool IsAchievementCharm()
    {
        return (associatedAchievement == null) == false;
    }

#region IUnlockable

    public bool InitiallyLocked()
    {
        return initiallyLocked;
    }

#endregion

#region IContentItem

    /// <summary>
    /// Declared with new, so it hides the base Name only when called through a CharmDescription
    /// reference, and returns the singular name.
    /// </summary>
    new public string Name()
    {
        return NameSingular();
    }

    /// <summary>
    /// Equality uses the asset name alone; a null argument gives false.
    /// </summary>
    public bool Equals(CharmDescription other)
    {
        return other != null &&
               other.name == name;
    }

    #endregion
}
