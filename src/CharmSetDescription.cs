using UnityEngine;

/// <summary>
/// A set of charms, in order, with the colour of the chests it drops from.
/// </summary>
public class CharmSetDescription : ScriptableObject
{
    public CharmDescription[] charms;
    public string tooltipOverrideStringID;
    public CharmColor setColor;
}
