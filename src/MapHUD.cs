using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;
using Bejeweled;
using Bejeweled.Events;

public class MapHUD : MonoBehaviour 
{
	public GameObject SettingsDialogPrefab;

	public GameObject HeaderArt;

	public GameObject SettingsWidget;
	private GameObject LivesWidget;
	private GameObject CurrencyWidget;

#if MAP_HUD_WIDGETS
	public CrossPromoButton CrossPromoButton;
#endif
	public GameObject CrossPromoButtonAnchor;

	public GameObject StoreButton;
	public GameObject TimedOfferButton;

	private Vector3 HeaderStartingPos;
	private Vector3 SettingsWidgetStartingPos;
	private Vector3 LivesWidgetStartingPos;
	private Vector3 CurrencyWidgetStartingPos;
	private Vector3 CrossPromoButtonStartingPos;
	private Vector3 StoreButtonStartingPos;
	private Vector3 TimedOfferButtonStartingPos;

	[SerializeField]
	private GameObject FooterArt;

	// Facebook friends bouquet widget
	[SerializeField]
	private FriendsBouquetWidget friendsBouquetWidget;

	// Message button widget 
	[SerializeField]
	private LiveHubWidget messagesWidget;

	// Transform in UI where treasure chest should go
	[SerializeField]
	private Transform charmsAnchor;

	// Actual parent of treasure chest button as moved to dialog
	[SerializeField]
	private Transform treasureChestActualParent;

	// Treasure chest widget
	[SerializeField]
	private CharmsHubWidget charmsHubWidget;
	
	[SerializeField]
	private LiveHubNavigator liveHubNavigator;

	// HUD content that appears on the bottom
	[SerializeField]
	private GameObject[] bottomContent;

	//Hud elements
	private Vector3 FacebookWidgetStartingPos;
	private Vector3 MessagesWidgetStartingPos;
	private Vector3 TreasureChestAnchorStartingPos;

	[SerializeField]
	private float headerHideOffset = 200f;
	[SerializeField]
	private float hideLeftOffset = -200f; 
	[SerializeField]
	private float hideRightOffset = 200f; 

	public float UIHideTime;

	public LiveHubNavigator LiveHubNavigator
	{
		get
		{
			return liveHubNavigator;
		}
	}

	public Transform TreasureChestParent
	{
		get
		{
			return treasureChestActualParent;
		}
	}

	public FriendsBouquetWidget FriendsBouquet
	{
		get
		{
			return friendsBouquetWidget;
		}
	}

	public CharmsHubWidget CharmsHubWidget
	{
		get
		{
			return charmsHubWidget;
		}
	}

	// Use this for initialization
	void Start () 
	{
		DialogManager.Instance.CloseAllDialogs();
				
		var LivesAndCurrencyObjects = GetComponent<AddLivesAndCurrencyWidgets>();
		if (LivesAndCurrencyObjects != null)
		{
			LivesWidget = LivesAndCurrencyObjects.livesObject;
			CurrencyWidget = LivesAndCurrencyObjects.currencyObject;
		}

		App.Instance.EventManager.RegisterListenerForEvent<ConstellationsTabSlidingBegin>(HandleConstellationsTabSlidingBegin);
		App.Instance.EventManager.RegisterListenerForEvent<ConstellationsDialogOpening>(HandleConstellationsDialogOpening);
		App.Instance.EventManager.RegisterListenerForEvent<ConstellationsDialogClosed>(HandleConstellationsDialogClosed);
		App.Instance.EventManager.RegisterListenerForEvent<CraftingTabSlidingBegin>(HandleCraftingTabSlidingBegin);
		App.Instance.EventManager.RegisterListenerForEvent<CraftingDialogOpening>(HandleCraftingDialogOpening);
		App.Instance.EventManager.RegisterListenerForEvent<CraftingDialogClosed>(HandleCraftingDialogClosed);

		HeaderStartingPos = (HeaderArt) ? HeaderArt.transform.localPosition : Vector3.zero;
		LivesWidgetStartingPos = (LivesWidget) ? LivesWidget.transform.localPosition : Vector3.zero;
		CurrencyWidgetStartingPos = (CurrencyWidget) ? CurrencyWidget.transform.localPosition : Vector3.zero;
		SettingsWidgetStartingPos = (SettingsWidget) ? SettingsWidget.transform.localPosition : Vector3.zero;
		StoreButtonStartingPos = (StoreButton) ? StoreButton.transform.localPosition : Vector3.zero;
		TimedOfferButtonStartingPos = (TimedOfferButton) ? TimedOfferButton.transform.localPosition : Vector3.zero;

		FacebookWidgetStartingPos = (friendsBouquetWidget) ? friendsBouquetWidget.transform.localPosition : Vector3.zero;
		CrossPromoButtonStartingPos = (CrossPromoButtonAnchor) ? CrossPromoButtonAnchor.transform.localPosition : Vector3.zero;
		MessagesWidgetStartingPos = (messagesWidget) ? messagesWidget.transform.localPosition : Vector3.zero;
		TreasureChestAnchorStartingPos = (charmsAnchor) ? charmsAnchor.transform.localPosition : Vector3.zero;
	}

	void OnDestroy()
	{
		App.Instance.EventManager.UnregisterListenerForEvent<ConstellationsTabSlidingBegin>(HandleConstellationsTabSlidingBegin);
		App.Instance.EventManager.UnregisterListenerForEvent<ConstellationsDialogOpening>(HandleConstellationsDialogOpening);
		App.Instance.EventManager.UnregisterListenerForEvent<ConstellationsDialogClosed>(HandleConstellationsDialogClosed);
		App.Instance.EventManager.UnregisterListenerForEvent<CraftingTabSlidingBegin>(HandleCraftingTabSlidingBegin);
		App.Instance.EventManager.UnregisterListenerForEvent<CraftingDialogOpening>(HandleCraftingDialogOpening);
		App.Instance.EventManager.UnregisterListenerForEvent<CraftingDialogClosed>(HandleCraftingDialogClosed);
	}

	public void OnSettingsClick()
	{
		DialogManager.Instance.ShowDialog(SettingsDialogPrefab, null); 
	}
	
	public void OnStoreClick()
	{
		Hud.Instance.ShowCoinStore("Map Coin HUD", true);
	}

	void HandleConstellationsTabSlidingBegin(ConstellationsTabSlidingBegin eventData)
	{		
		ShowTopUI(false);
		ShowCurrencyWidgets(false);
		ShowBottomUI(false);
	}

	void HandleConstellationsDialogOpening(ConstellationsDialogOpening eventData)
	{
		ShowTopUI(false);
		ShowCurrencyWidgets(false);
		ShowBottomUI(false);
	}

	void HandleConstellationsDialogClosed(ConstellationsDialogClosed eventData)
	{
		ShowTopUI(true);
		ShowCurrencyWidgets(true);
		ShowBottomUI(true);
	}

	private void HandleCraftingTabSlidingBegin(CraftingTabSlidingBegin eventData)
	{	
		if(App.SceneNavigator.CurrentLevel == null)
		{
			ShowTopUI(false);
			ShowCurrencyWidgets(false);
			ShowBottomUI(false);
			
			this.DelayAction(UIHideTime, ShowBottomContent);
		}
	}

	private void HandleCraftingDialogOpening(CraftingDialogOpening eventData)
	{
		if(App.SceneNavigator.CurrentLevel == null)
		{
			ShowCurrencyWidgets(true);
			this.DelayAction(UIHideTime, HideBottomContent);
		}
	}

	private void HandleCraftingDialogClosed(CraftingDialogClosed eventData)
	{		
		ShowTopUI(true);
		ShowCurrencyWidgets(true);
		ShowBottomUI(true);
	}
	
	void HideBottomContent()
	{
		ToggleBottomContent(false);
	}
	
	void ShowBottomContent()
	{
		ToggleBottomContent(true);
	}

	void ToggleBottomContent(bool showContent)
	{		
		for(int i = 0; i < bottomContent.Length; i++)
		{
			GameObject content = bottomContent[i];
			content.SafeSetActive(showContent);
		}
	}
	
	void MoveHelper(GameObject obj, Vector3 target)
	{
		if(obj != null) 
		{
			LeanTween.cancel(obj); 
			LeanTween.moveLocal(obj, target, UIHideTime).setEase(LeanTweenType.easeInOutQuad);
		}
	}

	void ShowTopUI(bool show)
	{
		Vector3 leftTargetOffset = new Vector3(hideLeftOffset, 0);
		Vector3 rightTargetOffset = new Vector3(hideRightOffset, 0);
		
		MoveHelper(SettingsWidget, (show) ? SettingsWidgetStartingPos : (SettingsWidgetStartingPos + rightTargetOffset));
		MoveHelper(StoreButton, (show) ? StoreButtonStartingPos : (StoreButtonStartingPos + leftTargetOffset));
		MoveHelper(TimedOfferButton, (show) ? TimedOfferButtonStartingPos : (TimedOfferButtonStartingPos + leftTargetOffset));
	}

	void ShowCurrencyWidgets(bool show)
	{
		Vector3 TargetOffset = new Vector3(0, headerHideOffset);

		MoveHelper(HeaderArt, (show) ? HeaderStartingPos : (HeaderStartingPos + TargetOffset));
		MoveHelper(LivesWidget, (show) ? LivesWidgetStartingPos : (LivesWidgetStartingPos + TargetOffset));
		MoveHelper(CurrencyWidget, (show) ? CurrencyWidgetStartingPos : (CurrencyWidgetStartingPos + TargetOffset));
	}

	void ShowBottomUI(bool show)
	{
		Vector3 leftTargetOffset = new Vector3(hideLeftOffset, 0);
		Vector3 rightTargetOffset = new Vector3(hideRightOffset, 0);
		
		MoveHelper(friendsBouquetWidget.gameObject, (show) ? FacebookWidgetStartingPos : (FacebookWidgetStartingPos + rightTargetOffset));
		MoveHelper(CrossPromoButtonAnchor, (show) ? CrossPromoButtonStartingPos : (CrossPromoButtonStartingPos + rightTargetOffset));
		MoveHelper(messagesWidget.gameObject, (show) ? MessagesWidgetStartingPos : (MessagesWidgetStartingPos + rightTargetOffset));
		MoveHelper(charmsAnchor.gameObject, (show) ? TreasureChestAnchorStartingPos : (TreasureChestAnchorStartingPos + leftTargetOffset));
	}

	[CanBeNull]
	public GameObject GetLiveHubWidgetForFUE()
	{
		return messagesWidget.gameObject;
	}
}
