using UnityEngine;

namespace Bejeweled.Cheats
{
	/// <summary>
	/// A cheat the board's properties point at (the type only: no cheat dialog lists it yet).
	/// </summary>
	public class CheatItem : ScriptableObject
	{
	}
}
