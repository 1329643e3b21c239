using UnityEngine;
using Bejeweled.Content;

namespace Bejeweled.Ui
{
	// A boost's icon on the boost wheel.
	public class RecipeIcon : MonoBehaviour
	{
		public BoostDescription Boost;
	}
}
