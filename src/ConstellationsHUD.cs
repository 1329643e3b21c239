using UnityEngine;
using UnityEngine.UI;
using Bejeweled;
using Bejeweled.Content;
using Bejeweled.Content.Proto.Constellations;
using Bejeweled.Events;
using Bejeweled.Meta.Proto.Constellations;

// The constellations tab of the HUD. Its button (the star button, with the player's stars) opens and
// closes it; open, it shows the stars in each constellation and, while the player has a boost unlock
// to use, the boosts still locked: a tap on one unlocks it for the player. Away from the map (the
// pick-a-boost scene), the map follows once no boost is left to pick. A scene that holds the
// constellations shows it (ConstellationsSceneInitializer).
public class ConstellationsHUD : MonoBehaviour
{
	public Text StarCount;
	public Animator StarButtonAnimator;
	public GameObject Content;
	public Text ConstellationTemplate;
	public Button BoostTemplate;

	private bool open;
	private bool opening;

	private ConstellationsController Constellations
	{
		get { return ((ConstellationsPlayerProfile)App.LocalPlayer.Profile).constellationsController; }
	}

	void Awake()
	{
		foreach (ConstellationDescription constellation in ConstellationList.All)
		{
			Instantiate(ConstellationTemplate, ConstellationTemplate.transform.parent, false).name = "Constellation_" + constellation.name;
		}
		foreach (BoostDescription boost in Boosts.All.Items())
		{
			Button button = Instantiate(BoostTemplate, BoostTemplate.transform.parent, false);
			button.name = boost.name;
			button.onClick.AddListener(() => PickBoost(boost));
		}
		ConstellationTemplate.gameObject.SetActive(false);
		BoostTemplate.gameObject.SetActive(false);
		Refresh();
	}

	// Shows the HUD as a scene that holds the constellations begins (animated or not: nothing is
	// animated here).
	public void Show(bool animate)
	{
		Refresh();
	}

	// The tab is open once it has slid in: the first frame after it began that the HUD is shown.
	void Update()
	{
		if (opening)
		{
			opening = false;
			App.Instance.EventManager.SendEvent(new ConstellationsDialogOpened());
		}
	}

	// The star button.
	public void ToggleTab()
	{
		SetOpen(!open);
	}

	private void SetOpen(bool show)
	{
		if (show == open)
		{
			return;
		}
		open = show;
		opening = false;
		if (open)
		{
			App.Instance.EventManager.SendEvent(new ConstellationsDialogOpening());
		}
		Content.SetActive(open);
		Refresh();
		if (open)
		{
			Constellations.MarkStarsShown();
			opening = true;
		}
		else
		{
			App.Instance.EventManager.SendEvent(new ConstellationsDialogClosed());
		}
	}

	public bool IsSlidingOrOpen()
	{
		return open;
	}

	// Opens the tab when there are stars the player has not seen in it yet.
	public bool ShowIfInteresting()
	{
		if (Constellations.NewStars <= 0)
		{
			return false;
		}
		SetOpen(true);
		return true;
	}

	public void PulseStarButton()
	{
		StarButtonAnimator.SetTrigger("Pulse");
	}

	public void UpdateHUDButton()
	{
		StarCount.text = Constellations.Stars.ToString();
	}

	private bool HasBoostToPick()
	{
		IPlayerStats stats = App.LocalPlayer.Profile.GetStats();
		return stats.Value(Stats.BoostUnlocksProfileMax) > stats.Value(Stats.BoostUnlocksUsedProfileMax);
	}

	private void Refresh()
	{
		UpdateHUDButton();
		foreach (ConstellationDescription constellation in ConstellationList.All)
		{
			Transform line = ConstellationTemplate.transform.parent.Find("Constellation_" + constellation.name);
			line.GetComponent<Text>().text = constellation.name + " " + Constellations.StarsIn(constellation) + "/" + constellation.StarsRequired;
		}
		foreach (BoostDescription boost in Boosts.All.Items())
		{
			BoostTemplate.transform.parent.Find(boost.name).gameObject.SetActive(HasBoostToPick() && !App.LocalPlayer.Profile.GetInventory().IsUnlocked(boost));
		}
	}

	private void PickBoost(BoostDescription boost)
	{
		((ConstellationsMetagame)App.LocalPlayer.Metagame).UnlockPlayerSelectedBoost(boost);
		Refresh();
		if (!HasBoostToPick() && !App.SceneNavigator.IsOnMap)
		{
			SetOpen(false);
			App.SceneNavigator.GoToMap();
		}
	}
}
