/*
 * An event naming a lab, a recipe and an offer for redemption.
 */
using Bejeweled.Content;
using Bejeweled.Crafting;

namespace Bejeweled.Events
{
	public class CraftingRedeemed
	{
		public ICraftLab Lab;
		public RecipeDescription Recipe;
		public IOffer Offer;
	}
}
