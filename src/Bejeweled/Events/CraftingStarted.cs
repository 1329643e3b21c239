/*
 * An event naming a lab and recipe, with a flag for metrics.
 */
using Bejeweled.Content;
using Bejeweled.Crafting;

namespace Bejeweled.Events
{
	public class CraftingStarted
	{
		public ICraftLab Lab;
		public RecipeDescription Recipe;
		public bool useForMetrics;
	}
}
