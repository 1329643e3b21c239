using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

// The HUD: the one overlay that lives across scenes, above them. It holds the anchors that screens
// and dialogs are placed under, the input blocker, and the fader that covers a change of scene.
public class Hud : MonoBehaviour
{
	public static Hud Instance { get; private set; }

	public Transform ScalingAnchor;
	public Transform LimitedScalingAnchor;
	public Transform ModalDialogAnchor;
	public Transform ErrorDialogAnchor;

	public GameObject InputBlocker;
	public FadeCanvasGroup SceneFader;
	public GameObject CoinStorePrefab;
	public GameObject ConstellationsPrefab;
	public FUEHelper fueHelper;
	public CellHighlightController cellHighlightController;

	void Awake()
	{
		if (Instance != null)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	// Blocks taps on everything below the blocker (the scene, the HUD's widgets and dialogs).
	public void BlockUI(bool block)
	{
		InputBlocker.SetActive(block);
	}

	// Fades out, loads the scene and fades back in, with input blocked meanwhile.
	public void ChangeScenes(string sceneName, bool simpleFade)
	{
		StartCoroutine(FadeToScene(sceneName));
	}

	IEnumerator FadeToScene(string sceneName)
	{
		BlockUI(true);
		bool covered = false;
		SceneFader.FadeIn(() => covered = true);
		while (!covered)
		{
			yield return null;
		}
		SceneManager.LoadScene(sceneName);
		yield return null;
		SceneFader.FadeOut(() => BlockUI(false));
	}

	// A cinematic parts the cover of the scene change that brought it as soon as it shows.
	public void DoCinematicLoadingOutro()
	{
		SceneFader.FadeOut(() => BlockUI(false));
	}

	// The crafting tab.
	public Bejeweled.Ui.SelectARecipe GetCrafting()
	{
		return GetComponentInChildren<Bejeweled.Ui.SelectARecipe>(true);
	}

	// The level scene's HUD, in a level.
	public LevelHUD GetLevelHUD()
	{
		return FindObjectOfType<LevelHUD>();
	}

	// The constellations tab, once made.
	public ConstellationsHUD GetConstellations()
	{
		return GetComponentInChildren<ConstellationsHUD>(true);
	}

	// The constellations tab, made from its template under the scaling anchor the first time.
	public ConstellationsHUD GetOrCreateConstellations()
	{
		ConstellationsHUD constellations = GetConstellations();
		return constellations != null ? constellations : Instantiate(ConstellationsPrefab, ScalingAnchor, false).GetComponent<ConstellationsHUD>();
	}

	// Shows or hides the constellations tab with its button.
	public void EnableConstellations(bool enable)
	{
		GetOrCreateConstellations().gameObject.SetActive(enable);
	}

	// The coin store, opened as a dialog from the place that source names.
	public void ShowCoinStore(string source, bool modal)
	{
		DialogManager.Instance.ShowDialog(CoinStorePrefab);
	}
}
