using UnityEngine;
using Bejeweled.Content;
using Bejeweled.View;

namespace Bejeweled.Ui
{
	// A button of the level's HUD for a boost the player holds: a tap, while the boost can act on the
	// board, puts the board's touch in its hammer mode (the cells the boost needs are tapped next). Once
	// the last one is spent, the button goes.
	public class UIButtonBoost : MonoBehaviour
	{
		public BoostDescription Boost;

		// What the player holds of a boost: the item its recipe makes.
		public static InventoryItem Held(BoostDescription boost)
		{
			RecipeDescription recipe = Recipes.FromKey(boost._Key);
			return recipe != null ? recipe.Output : null;
		}

		void Start()
		{
			App.LocalPlayer.Profile.GetInventory().OnInventoryChanged += OnInventoryChanged;
		}

		void OnDestroy()
		{
			App.LocalPlayer.Profile.GetInventory().OnInventoryChanged -= OnInventoryChanged;
		}

		private void OnInventoryChanged(IInventoryItem item, int quantity)
		{
			if (quantity == 0 && item.Key() == Boost._Key) {
				gameObject.SetActive(false);
			}
		}

		public void OnClick()
		{
			ViewBoard board = ViewBoard.Instance;
			if (board != null && BoardTouchControl.InstanceOrNull != null && Boost._Effect.CanAct(board, null)) {
				BoardTouchControl.Instance.ToggleHammerMode(Boost);
			}
		}
	}
}
