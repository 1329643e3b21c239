/*
 * An event holding the descriptor of an ingredient that was created.
 */
namespace Bejeweled.Events
{
	public class IngredientCreated
	{
		public Descriptor Descriptor;
	}
}
