using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The view of one piece (its smallest form: the type the effect prefabs name).
	/// </summary>
	public class ViewPiece : MonoBehaviour
	{
	}
}
