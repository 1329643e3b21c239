using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// A table of loot a prize is drawn from.
	/// </summary>
	public class SurpriseLootTableDescription : ScriptableObject
	{
		/// <summary>
		/// What the player's data keeps of a loot table.
		/// </summary>
		[System.Serializable]
		public class SurpriseLootTableData
		{
		}

		public List<SurpriseLootDescription> Loot = new List<SurpriseLootDescription>();

		// The loot that is this item (by its key); loot out of its dates only when asked for.
		public SurpriseLootDescription GetLootFromKey(string key, bool includeUnavailable)
		{
			foreach (SurpriseLootDescription loot in Loot)
			{
				if ((loot.UseTemporalItem ? loot.TemporalItem.Key() : loot.Item.Key()) == key && (includeUnavailable || loot.IsAvailableNow()))
				{
					return loot;
				}
			}
			return null;
		}
	}
}
