/*
 * An event holding the descriptor of an ingredient that was claimed.
 */
namespace Bejeweled.Events
{
	public class IngredientClaimed
	{
		public Descriptor Descriptor;
	}
}
