using Bejeweled;
using UnityEngine;

// The end of a level lost: OK returns to the map; the replay button retries the level through the
// metagame (a life is spent; with none left the out-of-lives dialog opens).
public class GameLostDialog : GameOverDialog
{
	public GameObject OutOfLivesDialogPrefab;

	public override bool Won { get { return false; } }

	public override void OnCloseClick()
	{
		CloseThenReturnToMap(false);
	}

	public void OnReplayClick()
	{
		App.SceneNavigator.OnLevelLoadFailed += HandleLevelLoadFailed;
		metagame.RetryLevel(currentLevel);
		App.SceneNavigator.OnLevelLoadFailed -= HandleLevelLoadFailed;
		Close();
	}

	void HandleLevelLoadFailed()
	{
		OutOfLivesDialog.Create(OutOfLivesDialogPrefab).GetComponent<OutOfLivesDialog>().IsPointOfLoss = true;
	}
}
