/*
 * Holds every charm and the charm set list in one ScriptableObject that is loaded on demand from
 * Resources. It also builds a name-to-charm dictionary the first time one is needed.
 * GetCharmDescription combines the two to turn a stored charm name into its description, or null.
 */
using UnityEngine;

using System.Collections.Generic;

using Bejeweled.Content;

public class CharmList : ScriptableObject, IContentList<CharmDescription>
{
    public static readonly string ResourceFile = "AllCharms_List";

    [Tooltip("Content Folder, relative to 'Resources' folder (i.e. /GameContent/AllCharms/)")]
    public string ContentDirectory;

    #region Code Generation
    [Header("Code Generation")]
    public string CodeGenClass;
    public string CodeGenTemplate;
    public string CodeGenPath;
    #endregion

    public CharmSetListDescription allCharmSets;
    public List<CharmDescription>  AllItems;

    private static CharmList _instance;
    public         List<CharmDescription> Items()
    {
        return AllItems;
    }   

    private Dictionary<string, CharmDescription> itemsByName;

    /// <summary>
    /// Resources.Load gives null if the asset is missing, so loading is tried again on each access
    /// until it succeeds.
    /// </summary>
    public static CharmList instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = Resources.Load<CharmList>(ResourceFile);
            }
            
            return _instance;
        }
    }  


    /// <summary>
    /// Built once from AllItems, so items added to the list later are not indexed. Two charms with
    /// the same name make Dictionary.Add throw.
    /// </summary>
    public Dictionary<string, CharmDescription> ItemsByName {
        get {
            if (itemsByName == null)
            {
                itemsByName = new Dictionary<string, CharmDescription>(AllItems.Count);

                for (int i = 0; i < AllItems.Count; i++)
                {
                    CharmDescription item = AllItems[i];
                    itemsByName.Add(item.name, item);
                }
            }

            return itemsByName;
        }
    }


    /// <summary>
    /// Returns null when the list cannot be loaded, for the empty-slot name, or for an unknown
    /// name, so callers must handle null.
    /// </summary>
    public static CharmDescription GetCharmDescription(string charmName)
    {
        CharmDescription charmDescription = null;

        CharmList charmList = CharmList.instance;
        if(charmList==null|| charmList.ItemsByName==null)
        {
            return null;
        }

        if (charmName == CharmDescription.SPACE_ID)
        {        
            return null;
        }

        if (!charmList.ItemsByName.ContainsKey( charmName))
        {
            return null;
        }
        charmDescription = charmList.ItemsByName[charmName];

        return charmDescription;
    }
}
