using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Bejeweled.Tests
{
	// The screens' base: the HUD and the dialogs from their views, tapped through the automation
	// server as its client taps them.
	public class ScreenTests : IDisposable
	{
		private readonly AutomatedGame game = new AutomatedGame();

		public void Dispose()
		{
			game.Dispose();
		}

		[Fact]
		public void GenericDialogsOkRunsItsCallbackAndClosesIt()
		{
			int oks = 0, lastClosed = 0;
			App.Instance.EventManager.RegisterListenerForEvent<Bejeweled.Events.LastDialogClosed>(e => lastClosed++);
			GameObject dialog = DialogManager.Instance.ShowGenericDialog("No lives", "Wait for one.", "OK", "NoLivesDialog", () => oks++);
			Assert.Equal("Wait for one.", dialog.transform.Find("Description").GetComponent<Text>().text);
			Engine.Step();

			Assert.Equal("Pass", game.Tap("OkButton"));
			Engine.Step();

			Assert.Equal(1, oks);
			Assert.False(dialog);
			Assert.Equal(1, lastClosed);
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

			Assert.Equal("Pass", game.Tap("NoButton"));
			Assert.True(DialogManager.Instance.AreDialogsOpen());
			Assert.Equal("Pass", game.Tap("CloseButton"));
			Engine.Step();

			Assert.Equal(new[] { GenericYesNoDialog.DialogResult.NoButtonClicked, GenericYesNoDialog.DialogResult.CloseButtonClicked }, results);
			Assert.False(dialog);
			Assert.False(DialogManager.Instance.AreDialogsOpen());
		}

		[Fact]
		public void GameStateKeepsTheLevelInPlayAndItsResultUntilGameplayExits()
		{
			var level = ScriptableObject.CreateInstance<Bejeweled.Content.LevelDescription>();
			var entered = new List<Bejeweled.Content.LevelDescription>();
			App.GameState.OnGameplayEnter += entered.Add;

			App.GameState.TriggerOnGameplayEnter(level);
			App.GameState.NotifyGameLost(null);
			Assert.True(App.GameState.GameOver);
			App.GameState.TriggerOnGameplayEnter(level);
			Assert.False(App.GameState.GameLost);
			App.GameState.NotifyGameWon();
			Assert.Same(level, App.GameState.Level);
			App.GameState.TriggerOnGameplayExit();

			Assert.Equal(new[] { level, level }, entered);
			Assert.Null(App.GameState.Level);
		}

		[Fact]
		public void GoToLevelSpendsALifeAndLoadsItsSceneOrFailsWithNoLivesLeft()
		{
			App.SceneNavigator.GoToMap();
			Engine.Run(30);
			var level = Resources.Load<Bejeweled.Content.LevelDescription>("Levels/LEVEL_1_1");
			IPlayerInventory inventory = App.LocalPlayer.Profile.GetInventory();
			int lives = inventory.QuantityInInventory(InventoryItems.Life);
			int started = 0, failed = 0;
			App.Instance.EventManager.RegisterListenerForEvent<Bejeweled.Events.LevelLoadStarted>(e => started++);
			App.SceneNavigator.OnLevelLoadFailed += () => failed++;

			App.SceneNavigator.GoToLevel(level);
			Engine.Step();
			Assert.True(Hud.Instance.InputBlocker.activeSelf);
			Assert.True(App.SceneNavigator.IsOnMap);
			Engine.Run(30);
			Assert.Equal("LEVEL_1_1", SceneManager.GetActiveScene().name);
			Assert.False(Hud.Instance.InputBlocker.activeSelf);
			Assert.Equal(lives - 1, inventory.QuantityInInventory(InventoryItems.Life));
			Assert.Same(level, App.GameState.Level);

			App.SceneNavigator.GoToMap();
			Engine.Run(30);
			inventory.SetInventoryDirectForCheat(InventoryItems.Life, 0);
			App.SceneNavigator.GoToLevel(level);
			Engine.Run(30);

			Assert.True(App.SceneNavigator.IsOnMap);
			Assert.Null(App.GameState.Level);
			Assert.Equal(1, started);
			Assert.Equal(1, failed);
		}
	}
}
