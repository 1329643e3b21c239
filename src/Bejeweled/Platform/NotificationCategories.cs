namespace Bejeweled.Platform
{
	// The kinds of local notification the game schedules, each under the number the device files it by
	// (OSNotification.category), so that a kind can be cancelled as a whole.
	public static class NotificationCategories
	{
		public class Category
		{
			public readonly int ID_Number;

			public Category(int idNumber)
			{
				ID_Number = idNumber;
			}
		}

		public static readonly Category Crafting = new Category(1);
		public static readonly Category CraftingReEngage = new Category(2);
	}
}
