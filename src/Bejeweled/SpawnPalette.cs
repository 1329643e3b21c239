using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// The pieces a board spawns from.
	/// </summary>
	public class SpawnPalette : ScriptableObject
	{
	}
}
