using UnityEngine;
using Bejeweled.Content;

namespace Bejeweled.Ui
{
	// A button that plays a boost.
	public class UIButtonBoost : MonoBehaviour
	{
		public BoostDescription Boost;
	}
}
