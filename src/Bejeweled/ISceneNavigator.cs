/*
 * Moves between the map, the main menu, cinematics and levels. It exposes the focus player, the
 * current and pending level, and an event for level-load failure.
 */
using UnityEngine;
using Bejeweled.Content;

namespace Bejeweled
{
	public interface ISceneNavigator
	{
		event OnLevelLoadFailedDelegate OnLevelLoadFailed;

		IPlayer FocusPlayer { get; }
		bool IsOnMap { get; }
		LevelDescription CurrentLevel { get; }
		LevelDescription PendingLevel { get; }
		int CurrentLevelIndex { get; }

		void GoToLevel(LevelDescription level, bool simpleFade = false);
		void LoadLevel(string sceneFilename, bool simpleFade = false);
		void GoToMap();
		void GoToMainMenu();
		void GoToCinematic(Cinematic cinematicToShow);
	}
}
