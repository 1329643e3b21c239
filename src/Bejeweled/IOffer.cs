/*
 * Describes a store offer: its key, its text, the items it grants with their counts, its currency,
 * its cost and its durability.
 */
using System.Collections.Generic;
using Bejeweled.Content;

namespace Bejeweled
{
	public interface IOffer
	{
		string Key ();
		string Name ();
		string Description ();
		Dictionary<IContentItem, int> Items ();
		InventoryItem Currency ();
		int Cost ();
		string CostString ();
		bool IsDurable ();

	}
}
