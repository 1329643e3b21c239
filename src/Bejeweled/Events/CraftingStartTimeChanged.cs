/*
 * An event naming the lab and recipe whose start time changed.
 */
using Bejeweled.Content;
using Bejeweled.Crafting;

namespace Bejeweled.Events
{
	public class CraftingStartTimeChanged
	{
		public ICraftLab Lab;
		public RecipeDescription Recipe;
	}
}
