/*
 * Holds the unlockable inventory items as a list asset; Items() returns that same list, not a
 * copy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	public class UnlockableInventoryItemList : ScriptableObject, IContentList<UnlockableInventoryItem>
	{
		public List<UnlockableInventoryItem> AllItems;

		public List<UnlockableInventoryItem> Items()
		{
			return AllItems;
		}
	}
}
