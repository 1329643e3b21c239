/*
 * Asset holding the list of charm category descriptions.
 */
using System.Collections.Generic;
using UnityEngine;
using Bejeweled.Client;

public class CharmCategoryList : ScriptableObject {
    public List<CharmCategoryDescription> categoryList;
}
