/*
 * An event holding the descriptor of an ingredient that was dropped.
 */
namespace Bejeweled.Events
{
	public class IngredientDropped
	{
		public Descriptor Descriptor;
	}
}
