/*
 * Asset grouping charms under a category with an icon; its string ID adds the prefix
 * CharmCategory_ to the asset name.
 */
using System.Collections.Generic;
using UnityEngine;
using Bejeweled.Client;

public class CharmCategoryDescription : ScriptableObject, IStringExporter {
    public string categoryName;
    public Sprite icon;
    public List<CharmDescription> charms;
	public string GenerateNameStringID(){
		return "CharmCategory_" + name;
	}
}
