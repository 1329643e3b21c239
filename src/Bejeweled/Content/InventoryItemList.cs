/*
 * Inventory item list asset: Items hands out the AllItems list itself, not a copy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	public class InventoryItemList : ScriptableObject, IContentList<InventoryItem>
	{
		public List<InventoryItem> AllItems;

		public List<InventoryItem> Items()
		{
			return AllItems;
		}
	}
}
