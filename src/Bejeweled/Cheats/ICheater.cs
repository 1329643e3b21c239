using UnityEngine;

namespace Bejeweled.Cheats
{
	// Defines an object that can add cheats to the game.
	public interface ICheater
	{
		CheatList DefaultCheats();
	}
}
