using UnityEngine;
using UnityEngine.UI;
using Bejeweled.Content;
using Bejeweled.Crafting;
using Bejeweled.Events;

namespace Bejeweled.Ui
{
	// The crafting tab of the HUD. Its tab button opens and closes it; open, it lists the recipes, and a
	// tap on one takes what a finished laboratory made of it, or else begins crafting it in a free one.
	public class SelectARecipe : MonoBehaviour
	{
		public enum State
		{
			Closed,
			Crafting
		}

		public GameObject Content;
		public SelectARecipeWidget RecipeTemplate;
		public bool isInCraftingState;
		private bool inputEnabled = true;

		void Start()
		{
			foreach (RecipeDescription recipe in Recipes.All.Items())
			{
				SelectARecipeWidget widget = Instantiate(RecipeTemplate, RecipeTemplate.transform.parent, false);
				widget.name = recipe.Name();
				widget.Recipe = recipe;
				widget.GetComponent<Button>().onClick.AddListener(() => SelectRecipe(widget.Recipe));
			}
			RecipeTemplate.gameObject.SetActive(false);
		}

		public bool IsOpen()
		{
			return isInCraftingState;
		}

		public void EnableInput(bool enable)
		{
			inputEnabled = enable;
		}

		// The tab's button.
		public void ToggleTab()
		{
			if (!inputEnabled)
			{
				return;
			}
			isInCraftingState = !isInCraftingState;
			Content.SetActive(isInCraftingState);
			if (isInCraftingState)
			{
				App.Instance.EventManager.SendEvent(new CraftingDialogOpening());
			}
			else
			{
				App.Instance.EventManager.SendEvent(new CraftingDialogClosed());
			}
		}

		void SelectRecipe(RecipeDescription recipe)
		{
			if (!inputEnabled)
			{
				return;
			}
			ICraftLabs labs = App.LocalPlayer.Metagame.CraftingLabs();
			for (int i = 0; i < labs.UnlockedLabCount(); i++)
			{
				ICraftLab lab = labs.GetLab(i);
				if (lab.IsComplete() && lab.CurrentRecipe() == recipe)
				{
					App.LocalPlayer.Profile.GetInventory().AddInventory(recipe.Output, 1);
					lab.Redeem();
					return;
				}
			}
			ICraftLab free = labs.FindFreeLab();
			if (free != null)
			{
				free.BeginCrafting(recipe, true);
			}
		}
	}
}
