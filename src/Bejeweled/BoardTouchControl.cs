using Bejeweled.Content;
using Bejeweled.View;
using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// The player's touch on the board, on the board's object: a press on a piece and a release at
	/// least MoveThreshold away is a swipe, which swaps the pressed cell with its neighbour in the
	/// swipe's main direction.
	/// </summary>
	public class BoardTouchControl : MonoBehaviour
	{
		public static BoardTouchControl Instance { get; private set; }
		public static BoardTouchControl InstanceOrNull { get { return Instance; } }

		private Vector2 PressedAt;
		private bool ControlDisabled;

		// The boost picked on the boost wheel for the board's touch (hammer mode), or null.
		public BoostDescription HammerBoost { get; private set; }

		void Awake()
		{
			Instance = this;
		}

		void OnDestroy()
		{
			if (Instance == this) {
				Instance = null;
			}
		}

		// The same boost again puts it back; another one takes its place.
		public void ToggleHammerMode(BoostDescription boost)
		{
			HammerBoost = HammerBoost == boost ? null : boost;
		}

		// A tutorial step holds the board's touch.
		public void DisableControl()
		{
			ControlDisabled = true;
		}

		public void EnableControl()
		{
			ControlDisabled = false;
		}

		public void Press(Vector2 position)
		{
			PressedAt = position;
		}

		public void Release(Vector2 position)
		{
			Vector2 swipe = position - PressedAt;
			if (ControlDisabled || swipe.magnitude < BoardProperties.Instance.MoveThreshold) {
				return;
			}
			int x, y;
			ViewCell.TransitionToXY(new Vector3(PressedAt.x, PressedAt.y, 0), out x, out y);
			bool across = Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y);
			int toX = across ? x + (swipe.x > 0 ? 1 : -1) : x;
			int toY = across ? y : y + (swipe.y > 0 ? -1 : 1);
			ViewBoard.Instance.SwapCommand(ViewBoard.Instance.FindCell(x, y), ViewBoard.Instance.FindCell(toX, toY));
		}
	}
}
