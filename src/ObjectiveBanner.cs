using System;
using Bejeweled;
using Bejeweled.Content;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The banner of a level chosen on the map: its name, a play button that enters the level (a life is
/// spent; with none left the out-of-lives dialog opens) and a back button.
/// </summary>
public class ObjectiveBanner : Dialog
{
	public Text LevelLabel;
	public GameObject OutOfLivesDialogPrefab;

	public Action onBackClickCallback;

	private LevelDescription level;

	public static GameObject Create(GameObject template, LevelDescription level, string friendlyName)
	{
		GameObject banner = DialogManager.Instance.ShowDialog(template);
		ObjectiveBanner objectiveBanner = banner.GetComponent<ObjectiveBanner>();
		objectiveBanner.level = level;
		App.Localizer.UpdateTextWithString(objectiveBanner.LevelLabel, friendlyName);
		return banner;
	}

	public void OnPlayClick()
	{
		App.SceneNavigator.OnLevelLoadFailed += HandleLevelLoadFailed;
		App.LocalPlayer.Metagame.EnterLevel(level);
		App.SceneNavigator.OnLevelLoadFailed -= HandleLevelLoadFailed;
		Close();
	}

	void HandleLevelLoadFailed()
	{
		OutOfLivesDialog.Create(OutOfLivesDialogPrefab);
	}

	public override void OnCloseClick()
	{
		if (onBackClickCallback != null)
		{
			onBackClickCallback();
		}
		Close();
	}
}
