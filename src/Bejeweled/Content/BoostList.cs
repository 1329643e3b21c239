/*
 * Asset listing every BoostDescription, with its resource name kept in ResourceFile. Items returns
 * the AllItems list itself, so changes made through it alter the asset's list.
 */
using System.Collections.Generic;
using UnityEngine;
using Bejeweled.Content;
using Bejeweled.Model;


namespace Bejeweled.Content
{
    public class BoostList : ScriptableObject, IContentList<BoostDescription>
    {

        public static readonly string ResourceFile = "AllBoosts_List";

        public string CodeGenClass;
        public string CodeGenPath;
        public string CodeGenTemplate;
        public string ContentDirectory;

        public List<BoostDescription> AllItems;

        public List<BoostDescription> Items()
        {
            return AllItems;
        }
    }
}
