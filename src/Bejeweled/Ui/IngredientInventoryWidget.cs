using UnityEngine;
using UnityEngine.UI;

namespace Bejeweled.Ui
{
	// An ingredient the player holds, shown by its icon.
	public class IngredientInventoryWidget : MonoBehaviour
	{
		public Image icon;
	}
}
