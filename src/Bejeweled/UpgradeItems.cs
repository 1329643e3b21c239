/*
 * A content map of upgrade items; HeartUpgrade hands out the _HeartUpgrade field of the map's
 * shared Instance.
 */
using Bejeweled.Content;

namespace Bejeweled
{
	public sealed class UpgradeItems : GenericContentMap<UpgradeItems, InventoryItemList, InventoryItem>
	{
		private static readonly string ResourceFile = "AllUpgradeItems_List";

		private readonly InventoryItem _HeartUpgrade;

		public static InventoryItem HeartUpgrade { get { return Instance._HeartUpgrade; } }
	}
}
