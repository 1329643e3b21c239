/*
 * An event giving how many ingredients were created, as one count.
 */
namespace Bejeweled.Events
{
	public class IngredientCreationFinished
	{
		public int CountCreated;
	}
}
