/*
 * Names the inventory item list resource and exposes the craft factory and life items as static
 * properties read from the shared instance.
 */
using Bejeweled.Content;

namespace Bejeweled
{
	public sealed class InventoryItems : GenericContentMap<InventoryItems, InventoryItemList, InventoryItem>
	{
		private static readonly string ResourceFile = "AllInventoryItems_List";

		private readonly InventoryItem _CraftFactory;

		private readonly InventoryItem _Life;

		public static InventoryItem CraftFactory { get { return Instance._CraftFactory; } }

		public static InventoryItem Life { get { return Instance._Life; } }
	}
}
