using Bejeweled.Content;

namespace Bejeweled
{
	/// <summary>
	/// The content item a key names: an inventory item, a feature unlock or a timed item; null when
	/// there is no such item.
	/// </summary>
	public static class ContentItemParser
	{
		public static IContentItem FromString(string key)
		{
			return (IContentItem)InventoryItems.FromKey(key) ?? (IContentItem)ConstellationUnlockables.FromKey(key) ?? TemporalItems.FromKey(key);
		}
	}
}
