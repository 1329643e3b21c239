using UnityEngine;

namespace Bejeweled.Cheats
{
	/// <summary>
	/// This interface defines the methods used to create buttons and connect
	/// them to specific cheats.
	/// </summary>
	public interface ICheatItem
	{
		/// <summary>
		/// When creating the cheat dialog using the cheat list, we use this method to create
		/// and initialize individual buttons for each cheat 
		/// </summary>
		/// <param name="dialog">The CheatDialog to which to add this item.</param>
		/// <returns>Return a GameObject that will assume the first child of the list provided
		/// during the creation of the cheat dialog.</returns>
		GameObject CreateButtonInstanceFor(CheatDialog dialog);

		/// <summary>
		/// Some cheats are not useful when on the map view (for example, hot level zero may only
		/// be useful from the board screen) so we can filter those out by returning 
		/// true from this method if we shouldn't show this cheat from a map
		/// </summary>
		/// <returns>True if this item should only be seen when on the board, false otherwise.</returns>
		bool ExcludeCheatIfMap { get; }

		/// <summary>
		/// Some cheats are not useful when on the board view (for example, cheat lives may only
		/// be useful from the map screen) so we can filter those out by returning 
		/// true from this method if we shouldn't show this cheat from a board.
		/// </summary>
		/// <returns>True if this item should only be seen when on the map, false otherwise.</returns>
		bool ExcludeCheatIfBoard { get; }
		string CheatKey {get; set;}
		string PrettyName {get;}
	}
}
