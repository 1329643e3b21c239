using System;
using System.Collections.Generic;
using UnityEngine;
using Bejeweled.Content;
using Bejeweled.View;

namespace Bejeweled.Ui
{
	/// <summary>
	/// A sequence of dialogs (a tutorial, a story beat), unlocked in the player's inventory once begun.
	/// Each element is a dialog shown in the first-time-experience mode: the HUD's FUE helper blocks
	/// input as the element says, and, with a board in play, the element's cells are highlighted; its OK
	/// goes on to the next element, and after the last the mode ends.
	/// </summary>
	public class DialogSequence : ScriptableObject, IUnlockableItem
	{
		[Serializable]
		public class DialogElement
		{
			[Serializable]
			public class CellPosition
			{
				public int x;
				public int y;
			}

			[Serializable]
			public class MapInputDisabler
			{
				public bool MapSwipe;
				public bool MapTap;
				public bool HudButtons;
			}

			public string Text;
			public FUEHelper.InputBlockerType Blocker;
			public MapInputDisabler mapInputDisabler = new MapInputDisabler();
			public List<CellPosition> Cells = new List<CellPosition>();
		}

		[SerializeField] bool initiallyLocked = true;
		public List<DialogElement> Elements = new List<DialogElement>();
		int current = -1;

		public string Key()
		{
			return name;
		}

		public bool InitiallyLocked()
		{
			return initiallyLocked;
		}

		public string Name()
		{
			return name;
		}

		public void Begin(string state)
		{
			App.LocalPlayer.Profile.GetInventory().Unlock(this);
			current = -1;
			Next();
		}

		// Begun once and not running now.
		public bool IsComplete()
		{
			return App.LocalPlayer.Profile.GetInventory().IsUnlocked(this) && current < 0;
		}

		public DialogElement GetCurrentElement()
		{
			return current >= 0 && current < Elements.Count ? Elements[current] : null;
		}

		void Next()
		{
			Hud.Instance.cellHighlightController.ClearHighlights();
			current++;
			DialogElement element = GetCurrentElement();
			if (element == null)
			{
				current = -1;
				Hud.Instance.fueHelper.EndFUE();
				return;
			}
			Hud.Instance.fueHelper.BeginFUE(this, element.Blocker);
			if (ViewBoard.Instance != null)
			{
				Hud.Instance.cellHighlightController.HighlightCells(element.Cells);
			}
			DialogManager.Instance.ShowGenericDialog("", element.Text, "OK", "FUEDialog", Next);
		}
	}
}
