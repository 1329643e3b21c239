using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The view of one board cell (its smallest form: the type the swap events name).
	/// </summary>
	public class ViewCell : MonoBehaviour
	{
	}
}
