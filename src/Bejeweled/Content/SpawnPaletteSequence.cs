using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// The spawn palettes a board goes through, in order.
	/// </summary>
	public class SpawnPaletteSequence : ScriptableObject
	{
	}
}
