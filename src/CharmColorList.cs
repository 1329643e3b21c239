/*
 * Lazily loaded singleton list of charm colours, offering lookup by name and random selection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharmColorList : ScriptableObject {
    static readonly string ResourceFile = "CharmColor_List";
    public List<CharmColor> Items;

    static CharmColorList _instance;
    public static CharmColorList instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = Resources.Load<CharmColorList>(ResourceFile);
            }
            return _instance;
        }
    }

    public CharmColor GetCharmColor(string color) {
        for(var i=0;i<Items.Count;i++) {
            // Names are compared case-insensitively; if none match, the first item is returned
            // instead of null.
            if(Items[i].name.ToLower()==color.ToLower()) {
                return Items[i];
            }
        }

        return Items[0];
    }
    public CharmColor GetRandomCharmColor()
    {
        // Items needs at least eight entries. If the entry at index 7 is not named gold, it is
        // returned at once. Otherwise, the integer Range(0,7) draws indices 0 to 6 until a
        // non-gold entry comes up.
        CharmColor color = Items[7]; // start with the Gold charm 
        while (color.name.ToLower() == "gold")
        { // don't allow the Gold charm to be generated as random
            color = Items[UnityEngine.Random.Range(0,7)];
        }
        return color;
    }
}
