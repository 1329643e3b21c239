using Bejeweled.Content;

namespace Bejeweled
{
	public sealed class ConstellationUnlockables : GenericContentMap<ConstellationUnlockables, UnlockableInventoryItemList, UnlockableInventoryItem>
	{
		private static readonly string ResourceFile = "ConstellationUnlockables_List";

		private readonly UnlockableInventoryItem _ConstellationsFeatureUnlock;

		private readonly UnlockableInventoryItem _CraftingUnlock;

		private readonly UnlockableInventoryItem _GiftingFeatureUnlock;

		private readonly UnlockableInventoryItem _SocialFeatureUnlock;

		public static UnlockableInventoryItem ConstellationsFeatureUnlock { get { return Instance._ConstellationsFeatureUnlock; } }

		public static UnlockableInventoryItem CraftingUnlock { get { return Instance._CraftingUnlock; } }

		public static UnlockableInventoryItem GiftingFeatureUnlock { get { return Instance._GiftingFeatureUnlock; } }

		public static UnlockableInventoryItem SocialFeatureUnlock { get { return Instance._SocialFeatureUnlock; } }
	}
}
