using UnityEngine;
using Bejeweled.Content;

namespace Bejeweled.Ui
{
	// A recipe the player can pick in the crafting laboratory.
	public class SelectARecipeWidget : MonoBehaviour
	{
		public RecipeDescription Recipe;
	}
}
