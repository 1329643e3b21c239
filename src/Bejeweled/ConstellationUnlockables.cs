/*
 * Content map over the ConstellationUnlockables_List resource, naming eight unlockable items, one
 * per feature. On first use of Instance, the generic map loads the list and fills each underscore
 * field by reflection from the item whose name follows the underscore. An item that is missing is
 * logged and leaves its field null. The static properties read these fields through Instance, so
 * any access can reload the map after its list has been destroyed.
 */
using Bejeweled.Content;

namespace Bejeweled
{
	public sealed class ConstellationUnlockables : GenericContentMap<ConstellationUnlockables, UnlockableInventoryItemList, UnlockableInventoryItem>
	{
		private static readonly string ResourceFile = "ConstellationUnlockables_List";

		/// <summary>
		/// Readonly does not stop reflection from setting this field from the item named
		/// CharmsFeatureUnlock.
		/// </summary>
		private readonly UnlockableInventoryItem _CharmsFeatureUnlock;

		private readonly UnlockableInventoryItem _ConstellationsFeatureUnlock;

		private readonly UnlockableInventoryItem _CraftingUnlock;

		private readonly UnlockableInventoryItem _DailyChallengesFeatureUnlock;

		private readonly UnlockableInventoryItem _QuestionOfTheDayFeatureUnlock;

		private readonly UnlockableInventoryItem _SurpriseChickenFeatureUnlock;

		private readonly UnlockableInventoryItem _GiftingFeatureUnlock;

		private readonly UnlockableInventoryItem _SocialFeatureUnlock;

		public static UnlockableInventoryItem CharmsFeatureUnlock { get { return Instance._CharmsFeatureUnlock; } }

		public static UnlockableInventoryItem ConstellationsFeatureUnlock { get { return Instance._ConstellationsFeatureUnlock; } }

		public static UnlockableInventoryItem CraftingUnlock { get { return Instance._CraftingUnlock; } }

		public static UnlockableInventoryItem DailyChallengesFeatureUnlock { get { return Instance._DailyChallengesFeatureUnlock; } }

		public static UnlockableInventoryItem QuestionOfTheDayFeatureUnlock { get { return Instance._QuestionOfTheDayFeatureUnlock; } }

		public static UnlockableInventoryItem SurpriseChickenFeatureUnlock { get { return Instance._SurpriseChickenFeatureUnlock; } }

		public static UnlockableInventoryItem GiftingFeatureUnlock { get { return Instance._GiftingFeatureUnlock; } }

		public static UnlockableInventoryItem SocialFeatureUnlock { get { return Instance._SocialFeatureUnlock; } }
	}
}
