/*
 * An event naming a lab and recipe, with a flag for instant buys.
 */
using Bejeweled.Content;
using Bejeweled.Crafting;

namespace Bejeweled.Events
{
	public class CraftingFinished
	{
		public ICraftLab Lab;
		public RecipeDescription Recipe;
		public bool isInstantBuy;
	}
}
