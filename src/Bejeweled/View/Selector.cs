using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The marker of a selected gem that the board's properties point at (the type only).
	/// </summary>
	public class Selector : MonoBehaviour
	{
	}
}
