/*
 * An event holding one charm category description for its listeners.
 */
namespace Bejeweled.Events{
	public class CharmCategoryClicked{
		public CharmCategoryDescription category;
	}
}
