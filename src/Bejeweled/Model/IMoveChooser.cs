/*
 * Returns an int choice for a given max; IMoveFinder.ChooseAvailableMove takes a chooser.
 */
namespace Bejeweled.Model
{
    public interface IMoveChooser
	{
		int Choose(int max);
	}
}
