/*
 * Opens a yes/no dialog through the dialog manager and checks that it sits under the HUD's modal
 * anchor, with its No label set and its centered Yes button hidden. It then taps its buttons by
 * name and checks the results the handler received in order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Bejeweled.Tests
{
	// The screens' base: the HUD and the dialogs from their views, tapped through the automation
	// server as its client taps them.
	public class ScreenTests : IDisposable
	{
		/// <summary>
		/// Each test gets its own automated game, because xUnit creates a new instance per test and
		/// calls Dispose after it.
		/// </summary>
		private readonly AutomatedGame game = new AutomatedGame();

		public void Dispose()
		{
			game.Dispose();
		}

		[Fact]
		public void YesNoDialogFromItsViewReportsTheButtonTapped()
		{
			var results = new List<GenericYesNoDialog.DialogResult>();
			GameObject dialog = DialogManager.Instance.ShowGenericYesNoDialog(GenericYesNoDialog.DialogMode.YesNo,
				"Leave?", "The level is lost.", "Leave", "Stay", handler: results.Add);
			Assert.Same(Hud.Instance.ModalDialogAnchor, dialog.transform.parent);
			Assert.Equal("Stay", dialog.transform.Find("NoButton/Label").GetComponent<Text>().text);
			Assert.False(dialog.transform.Find("YesButtonCentered").gameObject.activeSelf);

			// Tapping No reports a result but leaves the dialog open. Only the close button,
			// followed by one engine step, destroys it.
			Assert.Equal("Pass", game.Tap("NoButton"));
			Assert.True(DialogManager.Instance.AreDialogsOpen());
			Assert.Equal("Pass", game.Tap("CloseButton"));
			Engine.Step();

			Assert.Equal(new[] { GenericYesNoDialog.DialogResult.NoButtonClicked, GenericYesNoDialog.DialogResult.CloseButtonClicked }, results);
			Assert.False(dialog);
			Assert.False(DialogManager.Instance.AreDialogsOpen());
		}
	}
}
