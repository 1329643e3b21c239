/*
 * Drives first-time tutorial overlays: BeginFUE shows the overlay root, picks one of three input
 * blockers and turns off board touch, and EndFUE undoes all of it. While the overlay is up, chosen
 * objects are whitelisted by reparenting them above the blocker and lifting their sorting
 * canvases, with their original parent, sibling index and canvas sorting recorded so they can be
 * put back. Dark modes that leave the HUD visible dim HUD renderers by a multiplier and later undo
 * it by its reciprocal. It also answers map and HUD input-blocking queries from the current dialog
 * sequence element, queues one-shot scene-load actions and keeps feature activation flags.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Bejeweled;
using Bejeweled.Content;
using Bejeweled.Meta;
using Bejeweled.Meta.Inventory;
using Vectrosity;
using Bejeweled.Ui;

// Central class for controlling FUE (First Time User Experience) in game
public class FUEHelper : MonoBehaviour
{
	/// <summary>
	/// Each value picks which blocker object is shown; only the two except modes also dim the HUD
	/// renderers.
	/// </summary>
	public enum InputBlockerType
	{
		Transparent,
		Dark,
		DarkExceptBoard,
		DarkExceptMap,
	}

	/// <summary>
	/// Where a whitelisted object sat before being reparented, so RestoreParentAndCanvasSettings
	/// can put it back in the same place among its siblings.
	/// </summary>
	class ParentData
	{
		public int originalSiblingIndex;
		public Transform originalParent;
	}

	/// <summary>
	/// Sorting layer and order a canvas had before it was lifted above the blocker.
	/// </summary>
	class CanvasData
	{
		public string originalSortingLayerName;
		public int originalOrderInLayer;
	}

	public bool blockerActive;
	/// <summary>
	/// Factor applied to HUD RGB when dimming; it is undone with 1/colorMultiplier, so it must be
	/// nonzero for colors to come back.
	/// </summary>
	public float colorMultiplier;
	public GameObject MainObject;
	public GameObject WhitelistParent;
	public GameObject FUEInputBlocker;
	public GameObject FUEInputBlockerTransparent;
	public GameObject FUEInputBlockerMap;
	public Transform DialogBubbleParent;
	public CanvasGroup DialogBubbleGroup;
	
	bool activatedChicken = false;
	bool activatedChallenge = false;
	bool activatedEmoji = false;
	bool activatedQuestion = false;
	bool activatedDaily = false;

	/// <summary>
	/// Maps each whitelisted object to where it came from; IsObjectWhitelisted reads its keys.
	/// </summary>
	Dictionary<GameObject, ParentData> FUEObjectsToPreviousParent;
	/// <summary>
	/// Only canvases that had overrideSorting on when whitelisted are recorded here, since only
	/// those were changed.
	/// </summary>
	Dictionary<Canvas, CanvasData> FUECanvasObjectToPreviousData;
	Canvas InputBlockerCanvas;
	List<System.Action<int>> sceneLoadActions;
	/// <summary>
	/// HUD renderers currently dimmed; null means nothing is dimmed, which ResetColors relies on.
	/// </summary>
	CanvasRenderer[] modifiedRenderers;

	DialogSequence currentDialogSequence;

	void Start()
	{
		// The collections are built here, so whitelist and scene-load calls made before Start
		// would hit null.
		FUEObjectsToPreviousParent = new Dictionary<GameObject, ParentData>();
		FUECanvasObjectToPreviousData = new Dictionary<Canvas, CanvasData>();
		InputBlockerCanvas = MainObject.GetComponent<Canvas>();
		sceneLoadActions = new List<System.Action<int>>();
	}

	/// <summary>
	/// Each queued action runs once with the loaded level index, then the queue is emptied.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		if(sceneLoadActions != null && sceneLoadActions.Count > 0)
		{
			foreach(System.Action<int> sceneLoadAction in sceneLoadActions)
			{
				sceneLoadAction.Invoke(level);
			}
			sceneLoadActions.Clear();
		}
	}

	/// <summary>
	/// Board touch is only toggled when a BoardTouchControl exists, so this also works in scenes
	/// without a board.
	/// </summary>
	public void BeginFUE(DialogSequence sequence, InputBlockerType blockerType)
	{
		currentDialogSequence = sequence;
		MainObject.SetActive(true);
		SetBlockerType(blockerType);
		if(BoardTouchControl.InstanceOrNull != null)
		{
			BoardTouchControl.Instance.DisableControl();
		}
	}

	/// <summary>
	/// Restores whitelisted objects and HUD colors but leaves the blocker objects' own active state
	/// alone; AbortFUE turns those off too.
	/// </summary>
	public void EndFUE()
	{
		currentDialogSequence = null;
		ClearWhitelist();
		MainObject.SetActive(false);
		if(BoardTouchControl.InstanceOrNull != null)
		{
			BoardTouchControl.Instance.EnableControl();
		}
	}

	public void AbortFUE()
	{
		FUEInputBlocker.SetActive(false);
		FUEInputBlockerTransparent.SetActive(false);
		FUEInputBlockerMap.SetActive(false);
		blockerActive = false;
		Hud.Instance.cellHighlightController.ClearHighlights();
		EndFUE();
	}

	public void SetBlockerType(InputBlockerType blockerType)
	{
		// Undo earlier dimming first, or switching from one except mode to another would dim
		// shared renderers twice and leave the first set dimmed for good.
		ResetColors();
		switch(blockerType)
		{
			case InputBlockerType.Transparent:
				SetActiveBlocker(FUEInputBlockerTransparent);
			break;

			case InputBlockerType.Dark:
				SetActiveBlocker(FUEInputBlocker);
			break;
				
			case InputBlockerType.DarkExceptBoard:
				// The board shows through the transparent blocker, while every CanvasRenderer
				// under both HUD anchors is gathered into one array and dimmed.
				SetActiveBlocker(FUEInputBlockerTransparent);
			CanvasRenderer[] hudGameObjects = Hud.Instance.ScalingAnchor.GetComponentsInChildren<CanvasRenderer>();
			CanvasRenderer[] hudGameObjects2 = Hud.Instance.LimitedScalingAnchor.GetComponentsInChildren<CanvasRenderer>();
			// Example: 12 renderers under ScalingAnchor and 5 under LimitedScalingAnchor give a
			// 17-slot array, the second set copied in from index 12.
			modifiedRenderers = new CanvasRenderer[hudGameObjects.Length + hudGameObjects2.Length];
			hudGameObjects.CopyTo(modifiedRenderers, 0);
			hudGameObjects2.CopyTo(modifiedRenderers, hudGameObjects.Length);
			ModifyColors(true);
			break;

			case InputBlockerType.DarkExceptMap:
			// Same HUD dimming as above, but with the map blocker shown.
			SetActiveBlocker(FUEInputBlockerMap);
			hudGameObjects = Hud.Instance.ScalingAnchor.GetComponentsInChildren<CanvasRenderer>();
			hudGameObjects2 = Hud.Instance.LimitedScalingAnchor.GetComponentsInChildren<CanvasRenderer>();
			modifiedRenderers = new CanvasRenderer[hudGameObjects.Length + hudGameObjects2.Length];
			hudGameObjects.CopyTo(modifiedRenderers, 0);
			hudGameObjects2.CopyTo(modifiedRenderers, hudGameObjects.Length);
			ModifyColors(true);
			break;
		}
	}

	void ModifyColors(bool dark)
	{
		// Example with colorMultiplier 0.5: red 0.8 becomes 0.4 when dimming, and undoing
		// multiplies by 2 to get 0.8 back. Alpha is left as it is.
		float colorMultiplierToApply = dark ? colorMultiplier : 1f/colorMultiplier;
		int len = modifiedRenderers.Length;
		for (int i = 0; i < len; ++i)
        {
            // Renderers destroyed since dimming compare equal to null in Unity and are skipped.
            if (modifiedRenderers[i] == null)
            {
                continue;
            }

			Color color = modifiedRenderers[i].GetColor();
			color.r *= colorMultiplierToApply;
			color.g *= colorMultiplierToApply;
			color.b *= colorMultiplierToApply;
            modifiedRenderers[i].SetColor(color);
        }
	}

	void ResetColors()
	{
		if(modifiedRenderers != null)
		{
			ModifyColors(false);
			modifiedRenderers = null;
		}
	}

	void SetActiveBlocker(GameObject activeBlocker)
	{
		// Exactly one of the three blockers ends up active; blockerActive stays true until
		// AbortFUE clears it.
		FUEInputBlocker.SetActive(FUEInputBlocker == activeBlocker);
		FUEInputBlockerTransparent.SetActive(FUEInputBlockerTransparent == activeBlocker);
		FUEInputBlockerMap.SetActive(FUEInputBlockerMap == activeBlocker);
		blockerActive = true;
	}

	public void EnableBubbleClicks(bool enable)
	{
		// Raycast blocking and interactability move together, so when disabled the bubble neither
		// catches nor reacts to taps.
		DialogBubbleGroup.blocksRaycasts = enable;
		DialogBubbleGroup.interactable = enable;
	}

	public void WhitelistGameObject(GameObject gameObjectToWhitelist)
	{
		ParentData parentData = new ParentData();
		parentData.originalParent = gameObjectToWhitelist.transform.parent;
		parentData.originalSiblingIndex = gameObjectToWhitelist.transform.GetSiblingIndex();
		// Add throws if the object is already whitelisted, so callers can check
		// IsObjectWhitelisted first.
		FUEObjectsToPreviousParent.Add(gameObjectToWhitelist, parentData);
		// World position is kept so the object doesn't jump when moved under WhitelistParent.
		gameObjectToWhitelist.transform.SetParent(WhitelistParent.transform, true);
		// Inactive children are included so canvases that turn on later are lifted as well.
		Canvas[] modifiedCanvases = gameObjectToWhitelist.GetComponentsInChildren<Canvas>(true);
		foreach(Canvas canvasToModify in modifiedCanvases)
		{
			if(!canvasToModify.overrideSorting)
			{
				continue;
			}

			CanvasData canvasData = new CanvasData();
			canvasData.originalSortingLayerName = canvasToModify.sortingLayerName;
			canvasData.originalOrderInLayer = canvasToModify.sortingOrder;
			FUECanvasObjectToPreviousData.Add(canvasToModify, canvasData);
			canvasToModify.sortingLayerName = InputBlockerCanvas.sortingLayerName;
			// Puts the canvas on the blocker's layer and above it while keeping relative order:
			// blocker order 10 and canvas order 2 give 13.
			canvasToModify.sortingOrder = InputBlockerCanvas.sortingOrder + canvasToModify.sortingOrder + 1;
		}
	}

	public bool IsObjectWhitelisted(GameObject obj)
	{
		return FUEObjectsToPreviousParent.ContainsKey(obj);
	}

	public void RemoveGameObjectFromWhitelist(GameObject gameObjectToRemove)
	{
		if(FUEObjectsToPreviousParent.ContainsKey(gameObjectToRemove))
		{
			// Restoring reads the recorded entry, so it must run before the entry is removed.
			RestoreParentAndCanvasSettings(gameObjectToRemove);
			FUEObjectsToPreviousParent.Remove(gameObjectToRemove);
		}
	}

	public void ClearWhitelist()
	{
		// Restoring only removes entries from the canvas map, not from the object map being
		// enumerated here.
		foreach(var objectToModify in FUEObjectsToPreviousParent.Keys)
		{
			RestoreParentAndCanvasSettings(objectToModify);
		}

		FUEObjectsToPreviousParent.Clear();
		// Cleared as well so that canvas records not matched during restore don't carry over.
		FUECanvasObjectToPreviousData.Clear();
		ResetColors();
	}

	void RestoreParentAndCanvasSettings(GameObject objectToModify)
	{
		// The indexer throws when the object isn't whitelisted; both callers only pass recorded
		// objects.
		ParentData data = FUEObjectsToPreviousParent[objectToModify];
		objectToModify.transform.SetParent(data.originalParent, true);
		// Set after reparenting, since the index only means something under the original parent.
		objectToModify.transform.SetSiblingIndex(data.originalSiblingIndex);

		Canvas[] modifiedCanvases = objectToModify.GetComponentsInChildren<Canvas>(true);
		foreach(Canvas canvasToModify in modifiedCanvases)
		{
			if(!canvasToModify.overrideSorting)
			{
				continue;
			}

			// Canvases added or given overrideSorting after whitelisting have no record and are
			// left as they are.
			if(FUECanvasObjectToPreviousData.ContainsKey(canvasToModify))
			{
				CanvasData data2 = FUECanvasObjectToPreviousData[canvasToModify];
				canvasToModify.sortingLayerName = data2.originalSortingLayerName; 
				canvasToModify.sortingOrder = data2.originalOrderInLayer; 
				FUECanvasObjectToPreviousData.Remove(canvasToModify);
			} 
		}
	}

	public bool InFUEMode()
	{
		// BeginFUE shows MainObject and EndFUE hides it, so its own active flag marks tutorial
		// mode.
		return MainObject.activeSelf;
	}

	public bool BlockMapSwipeInput
	{
		get
		{
			// All three input-block queries are false with no sequence or no current element;
			// otherwise they read the current element's mapInputDisabler flags.
			return currentDialogSequence != null && currentDialogSequence.GetCurrentElement() != null && currentDialogSequence.GetCurrentElement().mapInputDisabler.MapSwipe;
		}
	}

	public bool BlockMapTapInput
	{
		get
		{
			return currentDialogSequence != null && currentDialogSequence.GetCurrentElement() != null && currentDialogSequence.GetCurrentElement().mapInputDisabler.MapTap;
		}
	}

	public bool BlockHudInput
	{
		get
		{
			return currentDialogSequence != null && currentDialogSequence.GetCurrentElement() != null && currentDialogSequence.GetCurrentElement().mapInputDisabler.HudButtons;
		}	
	}

	public void DelayedActionHelper(System.Action delayedAction, float delay)
	{
		StartCoroutine(DelayedActionCoroutine(delayedAction, delay));
	}

	IEnumerator DelayedActionCoroutine(System.Action delayedAction, float delay)
	{
		// WaitForSeconds counts scaled time, and the coroutine belongs to this component, so it
		// stops if this object is disabled or destroyed before the delay ends.
		yield return new WaitForSeconds(delay);
		delayedAction();
	}

	public void RunActionOnSceneLoad(System.Action<int> action)
	{
		sceneLoadActions.Add(action);
	}

	public void DeactivateEmojiHub(int pageIndex)
	{
		// Only page 0 clears the emoji flag.
		if (pageIndex == 0)
		{
			DeactivateTheEmoji();
		}
	}

	void DeactivateTheEmoji()
	{
		activatedEmoji = false;
	}

	public void DeactivateLiveHub(int pageIndex)
	{
		// Page 0 clears the chicken flag, 1 the question flag and 2 the challenge flag; any other
		// index changes nothing.
		if(pageIndex == 0)
		{
			DeactivateTheChicken();
		}

		if(pageIndex == 1)
		{
			DeactivateTheQuestion();
		} 

		if(pageIndex == 2)
		{
			DeactivateTheChallenge();
		}
	}

	void DeactivateTheChicken()
	{
		activatedChicken = false;
	}

	void DeactivateTheChallenge()
	{
		activatedChallenge = false;
	}

	void DeactivateTheDaily()
	{
		activatedDaily = false;
	}

	void DeactivateTheQuestion()
	{
		activatedQuestion = false;
	}

	public void ActivateTheChicken()
	{
		// Each Activate and HasActivated pair sets and reads a flag that stays set until the
		// matching Deactivate call.
		activatedChicken = true;
	}

	public bool HasActivatedChicken()
	{
		return activatedChicken;
	}

	public void ActivateTheChallenge()
	{
		activatedChallenge = true;
	}

	public bool HasActivatedChallenge()
	{
		return activatedChallenge;
	}

	public void ActivateTheEmoji()
	{
		activatedEmoji = true;
	}

	public bool HasActivatedEmoji()
	{
		return activatedEmoji;
	}

	public void ActivateTheQuestion()
	{
		activatedQuestion = true;
	}

	public bool HasActivatedQuestion()
	{
		return activatedQuestion;
	}

	public void ActivateTheDaily()
	{
		activatedDaily = true;
	}

	public bool HasActivatedDaily()
	{
		return activatedDaily;
	}
}
