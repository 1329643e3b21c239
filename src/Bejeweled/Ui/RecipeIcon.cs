using UnityEngine;
using UnityEngine.UI;
using Bejeweled.Content;

namespace Bejeweled.Ui
{
	// A boost's icon on the boost wheel. A tap on it, while the board in play is still and the boosts
	// are not locked, makes its boost the active one: the board's touch uses it (hammer mode).
	public class RecipeIcon : MonoBehaviour
	{
		public BoostDescription Boost;
		public TooltipHelper tooltipHelper;
		public GameObject Selected;
		public SelectARecipe owner;
		public BoostWheel wheel;

		private bool _visible;
		private bool _boardInMotion;
		private bool _locked;

		public void SetVisibility(bool visible)
		{
			_visible = visible;
		}

		public bool IsVisible()
		{
			return _visible;
		}

		public void SetBoardInMotion(bool inMotion)
		{
			_boardInMotion = inMotion;
		}

		public void LockBoosts(bool locked)
		{
			_locked = locked;
		}

		public void UpdateState(BoostDescription activeBoost)
		{
			Selected.SetActive(activeBoost != null && activeBoost == Boost);
			GetComponent<Button>().interactable = !_locked && !_boardInMotion;
		}

		// The icon's button.
		public void OnClick()
		{
			if (_locked || _boardInMotion || BoardTouchControl.InstanceOrNull == null)
			{
				return;
			}
			BoardTouchControl.Instance.ToggleHammerMode(Boost);
			wheel.SetActiveBoost(BoardTouchControl.Instance.HammerBoost == Boost ? this : null);
		}
	}
}
