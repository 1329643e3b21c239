using System.Collections.Generic;
using System.Linq;
using Bejeweled.Boost;
using Bejeweled.Content;
using Bejeweled.Ui;
using Bejeweled.View;
using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// The player's touch on the board, on the board's object: a press on a piece and a release at
	/// least MoveThreshold away is a swipe, which swaps the pressed cell with its neighbour in the
	/// swipe's main direction. In hammer mode a tap aims the boost at its cell instead.
	/// </summary>
	public class BoardTouchControl : MonoBehaviour
	{
		public static BoardTouchControl Instance { get; private set; }
		public static BoardTouchControl InstanceOrNull { get { return Instance; } }

		private Vector2 PressedAt;
		private bool ControlDisabled;

		// The boost picked on the boost wheel or a boost button for the board's touch (hammer mode), or null.
		public BoostDescription HammerBoost { get; private set; }
		private readonly List<ViewCell> Aimed = new List<ViewCell>();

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
			Aimed.Clear();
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
			if (ControlDisabled) {
				return;
			}
			int x, y;
			ViewCell.TransitionToXY(new Vector3(PressedAt.x, PressedAt.y, 0), out x, out y);
			if (swipe.magnitude < BoardProperties.Instance.MoveThreshold) {
				if (HammerBoost != null) {
					Aim(ViewBoard.Instance.FindCell(x, y));
				}
				return;
			}
			bool across = Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y);
			int toX = across ? x + (swipe.x > 0 ? 1 : -1) : x;
			int toY = across ? y : y + (swipe.y > 0 ? -1 : 1);
			ViewBoard.Instance.SwapCommand(ViewBoard.Instance.FindCell(x, y), ViewBoard.Instance.FindCell(toX, toY));
		}

		// The boost is aimed at an eligible cell; once it has the cells it needs, hammer mode ends and, if
		// it can act with them, one of the boosts the player holds is spent and the boost plays.
		private void Aim(ViewCell cell)
		{
			ViewBoard board = ViewBoard.Instance;
			BoostEffect effect = HammerBoost._Effect;
			if (cell == null || effect == null || !effect.FilterEligibleCells(board.Model.ActiveCells()).Contains(cell.Cell)) {
				return;
			}
			Aimed.Add(cell);
			if (Aimed.Count < effect.ActiveCellsRequired()) {
				return;
			}
			ViewCell[] cells = Aimed.ToArray();
			InventoryItem held = UIButtonBoost.Held(HammerBoost);
			ToggleHammerMode(HammerBoost);
			if (held != null && effect.CanAct(board, cells)) {
				App.LocalPlayer.Profile.GetInventory().SpendInventory(held, () => {
					board.BeginBoost();
					effect.InvokeActive(board, cells);
				}, null);
			}
		}
	}
}
