using UnityEngine;
using Bejeweled.Content;

namespace Bejeweled.Ui
{
	// An ingredient of a recipe.
	public class IngredientItemWidget : MonoBehaviour
	{
		public InventoryItem Item;
	}
}
