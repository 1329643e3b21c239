/*
 * Scene navigation for the Constellations mode. GoToLevel stores the level as pending and spends a
 * life. On success the pending level becomes current, LevelLoadStarted is sent, the scene changes
 * through the Hud and gameplay enter is triggered. On failure the pending level is cleared and
 * OnLevelLoadFailed is raised. GoToMap and GoToMainMenu clear the current level and load the map
 * scene, and IsOnMap compares the active scene's name with the map scene name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Bejeweled.Content;
using Bejeweled.Events;
using Bejeweled.Main;
using Bejeweled.View;
using Bejeweled.Content.Proto.Constellations;
using Bejeweled.Meta.Proto;
using Bejeweled.Meta.Proto.Constellations;

namespace Bejeweled.impl.Proto.Constellations
{
	public class ConstellationsSceneNavigator : ISceneNavigator
	{
		#region fields
		public event OnLevelLoadFailedDelegate OnLevelLoadFailed;
		
		public IPlayer FocusPlayer {get; private set;}
		
		/// <summary>
		/// Carries the fade choice from GoToLevel to the life-spend success callback.
		/// </summary>
		private bool _useSimpleFade;
		
		public readonly string LevelSelectSceneName = "SagaPassiveMapSmart1";
		
		private LevelDescription ThePendingLevel;
		public LevelDescription PendingLevel {
			get { return ThePendingLevel; }
			private set { ThePendingLevel = value; }
		}
		
		private LevelDescription TheCurrentLevel;
		public LevelDescription CurrentLevel {
			get {
				// CASE: Getting called while hud is still disabled
				if (TheCurrentLevel == null && !IsOnMap && ViewBoard.Instance != null) {
					return ViewBoard.Instance.TheLevelDescription;
				}
				return TheCurrentLevel;
			}
			private set { TheCurrentLevel = value; }
		}
		
		// The current level's index in the player's campaign; -1 with none.
		public int CurrentLevelIndex {
			get { return CurrentLevel != null ? App.LocalPlayer.Metagame.IndexFromDescription(CurrentLevel) : -1; }
		}
		#endregion
		
		#region class_properties
		public bool IsOnMap {
			get {
				return SceneManager.GetActiveScene().name == LevelSelectSceneName;
			}
		}
		#endregion
		
		#region public_instance_methods
		public void GoToLevel(LevelDescription level, bool simpleFade = false)
		{
			_useSimpleFade = simpleFade;
			
			PendingLevel = level;
			
			// Nothing is loaded here; loading happens only when SpendInventory calls one of the
			// two callbacks.
			App.LocalPlayer.Profile.GetInventory().SpendInventory(InventoryItems.Life, OnEnterLevelLifeSpendSucceeded, OnEnterLevelNoLivesLeft);
		}
		
		#endregion
		
		#region private_instance_methods
		private void OnEnterLevelLifeSpendSucceeded()
		{
			// Clears CurrentLevel and FocusPlayer before the pending level is made current.
			// PendingLevel itself stays set after success.
			ResetContext();
			
			CurrentLevel = PendingLevel;
			
			App.Instance.EventManager.SendEvent<LevelLoadStarted>(new LevelLoadStarted());
			
			LoadLevel(CurrentLevel.SceneFilename, _useSimpleFade);

            App.GameState.TriggerOnGameplayEnter(CurrentLevel);
        }

		private void OnEnterLevelNoLivesLeft()
		{
			PendingLevel = null;
			if (OnLevelLoadFailed != null) {
				OnLevelLoadFailed();
			}
		}
		
		public void LoadLevel(string sceneFilename, bool simpleFade = false)
		{
		    // Runs before every scene change made through LoadLevel, including level loads.
		    App.GameState.TriggerOnAboutToLoadIntoMapScene();
			
			Hud.Instance.ChangeScenes(sceneFilename, simpleFade);
		}
		
		public void GoToMap()
		{
			// Read from the field before ResetContext clears it, so the ViewBoard fallback in
			// CurrentLevel doesn't count as playing.
			bool wasPlayingLevel = TheCurrentLevel != null;
			
			ResetContext();
			
			LoadLevel(LevelSelectSceneName);
			
			// Gameplay exit fires after the map load is requested, and only if a level had been
			// current.
			if (wasPlayingLevel) {
				App.GameState.TriggerOnGameplayExit();
			}
		}

		// The game's main menu is the map.
		public void GoToMainMenu()
		{
			GoToMap();
		}

		public void GoToCinematic(Cinematic cinematicToShow)
		{
            App.GameState.TriggerOnAboutToLoadIntoMapScene();

            Hud.Instance.ChangeScenes(CinematicToSceneName(cinematicToShow), true);
		}
		
		private string CinematicToSceneName(Cinematic cinematicToShow)
		{
			switch (cinematicToShow)
			{
				case Cinematic.IntroPage1:
					return "Intro_page_1";
				
				case Cinematic.IntroPage2:
					return "Intro_page_2";
				
				case Cinematic.SoftLaunchUpgrade: 
					return "SoftLaunchUpgradeScene";
				
				default:
					// Cinematics not listed produce an empty scene name, and that name is still
					// passed to ChangeScenes.
					return string.Empty;
			}
		}

		private void ResetContext()
		{
			CurrentLevel = null;
			FocusPlayer = null;
		}
		#endregion
	}
}
