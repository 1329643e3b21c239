using System.Collections.Generic;
using Bejeweled;
using Bejeweled.Content;
using Bejeweled.Ui;
using UnityEngine;
using UnityEngine.UI;

// The HUD of a level's scene: the score, the limits left (moves or seconds) and each goal's progress,
// as the game state reports them while the level is played, and a button for each boost the player
// holds that has its effect (made from the hidden template).
public class LevelHUD : MonoBehaviour
{
	public Text ScoreLabel;
	public Text LimitsLabel;
	public Text GoalsLabel;
	public GameObject WorldSpaceCanvas;
	public UIButtonBoost BoostButton;

	private readonly SortedDictionary<int, string> limits = new SortedDictionary<int, string>();
	private readonly SortedDictionary<int, string> goals = new SortedDictionary<int, string>();

	public GameObject GetWorldSpaceCanvas()
	{
		return WorldSpaceCanvas;
	}

	void Awake()
	{
		App.GameState.OnScoreChanged += ShowScore;
		App.GameState.OnGameplayLimitUpdated += ShowLimit;
		App.GameState.OnGameplayGoalUpdated += ShowGoal;
		foreach (BoostDescription boost in Boosts.All.Items())
		{
			InventoryItem held = UIButtonBoost.Held(boost);
			if (boost._Effect != null && held != null && App.LocalPlayer.Profile.GetInventory().QuantityInInventory(held) > 0)
			{
				UIButtonBoost button = Instantiate(BoostButton, BoostButton.transform.parent);
				button.name = "Boost" + boost.name;
				button.Boost = boost;
				button.gameObject.SetActive(true);
			}
		}
	}

	void OnDestroy()
	{
		App.GameState.OnScoreChanged -= ShowScore;
		App.GameState.OnGameplayLimitUpdated -= ShowLimit;
		App.GameState.OnGameplayGoalUpdated -= ShowGoal;
	}

	private void ShowScore(int score)
	{
		ScoreLabel.text = "Score " + score;
	}

	private void ShowLimit(ILimitState limit)
	{
		limits[limit.Index] = limit.Name + " " + limit.Remaining;
		LimitsLabel.text = string.Join(", ", new List<string>(limits.Values).ToArray());
	}

	private void ShowGoal(IGoalState goal)
	{
		goals[goal.Index] = goal.Name + " " + goal.Completed + "/" + goal.InitialTarget;
		GoalsLabel.text = string.Join(", ", new List<string>(goals.Values).ToArray());
	}
}
