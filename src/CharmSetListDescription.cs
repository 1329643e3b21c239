using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// All the charm sets.
/// </summary>
public class CharmSetListDescription : ScriptableObject
{
    public List<CharmSetDescription> sets;

    // The set that holds the charm (the charm learns its place in it), or null.
    public CharmSetDescription GetSetForCharm(CharmDescription charm)
    {
        foreach (CharmSetDescription set in sets)
        {
            int index = System.Array.IndexOf(set.charms, charm);
            if (index >= 0)
            {
                charm.SetCharmSet(set, index);
                return set;
            }
        }
        return null;
    }
}
