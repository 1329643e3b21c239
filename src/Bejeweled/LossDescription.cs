using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// Why a level was lost (out of moves, out of time...): content, named.
	/// </summary>
	public class LossDescription : ScriptableObject
	{
	}
}
