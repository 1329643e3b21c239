/*
 * Names the currency list resource and exposes the gold currency as a static property read from
 * the shared instance.
 */
using Bejeweled.Content;

namespace Bejeweled
{
	public sealed class Currencies : GenericContentMap<Currencies, InventoryItemList, InventoryItem>
	{
		private static readonly string ResourceFile = "AllCurrencies_List";

		private readonly InventoryItem _Gold;

		public static InventoryItem Gold { get { return Instance._Gold; } }
	}
}
