/*
 * An event pairing a recipe description with a boost description for crafting.
 */
using Bejeweled.Content;

namespace Bejeweled.Events
{
	public class CraftingDeeplink
	{
		public RecipeDescription recipeDescription;
		public BoostDescription boostDescription;
	}
}
