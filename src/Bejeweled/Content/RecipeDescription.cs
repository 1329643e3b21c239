using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// A crafting recipe: what it makes and how long the laboratory takes to make it.
	/// </summary>
	public class RecipeDescription : ScriptableObject, IContentItem
	{
		public InventoryItem Output;

		public int CraftDurationHours;
		public int CraftDurationMinutes;
		public int CraftDurationSeconds;

		public string Key()
		{
			return name;
		}

		public string Name()
		{
			return name;
		}
	}
}
