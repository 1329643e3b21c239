/*
 * Runs the dialog shown when the player is out of lives. Start reprices the lives offer, sets the
 * Facebook button from the login, data and permission state, subscribes to social, video reward,
 * inventory and network events, and starts a quarter-second loop that updates the countdown and
 * closes the dialog once lives are full. The coin purchase and the rewarded video both set
 * purchaseInProgress, which blocks every click handler and the auto-close until the refill
 * animation coroutine ends. OnDestroy runs any pending close callback and removes each
 * subscription Start added, so the two must stay paired.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Bejeweled;
using Bejeweled.Events;
using Bejeweled.Meta.Saga;
using Lanronix.Facebook;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using JetBrains.Annotations;
using Bejeweled.Content;

public class OutOfLivesDialog : Dialog
{
	/// <summary>
	/// Set by the caller; PlayPurchaseEffectCoroutine restarts the current level only when this is
	/// true and the game is lost.
	/// </summary>
	public bool IsPointOfLoss { get; set; }

	/// <summary>
	/// Localization keys for the notice Start shows when friends' lives are waiting to be received.
	/// </summary>
	private const string OutOfLivesTitle = "ZeroLifeTitle";
	private const string OutOfLivesMessage = "ZeroLifeMessage";

	/// <summary>
	/// Trigger names for PurchaseEffectsAnimator: the coin purchase plays the five-heart trigger
	/// and the video reward plays the one-heart trigger.
	/// </summary>
	private const string TriggerShowFiveHearts = "ShowFiveHearts";
	private const string TriggerShowOneHeart = "ShowOneHeart";

	[SerializeField][UsedImplicitly] private TextMeshProUGUI CostText;
	[SerializeField][UsedImplicitly] private TextMeshProUGUI CountdownTimer;
	[SerializeField][UsedImplicitly] private TextMeshProUGUI FacebookButtonText;
	[SerializeField][UsedImplicitly] private Button FacebookButton;
	[SerializeField][UsedImplicitly] private Button CoinButton;
	[SerializeField][UsedImplicitly] private Animator MainDialogAnimator;
	[SerializeField][UsedImplicitly] private Animator PurchaseEffectsAnimator;
	[SerializeField][UsedImplicitly] private Button VideoButton;
	/// <summary>
	/// UpdateLivesOfferData overwrites this serialized offer's quantities and cost in place, so
	/// CostText must be read after that call.
	/// </summary>
	[SerializeField][UsedImplicitly] private OfferDescription _livesOffer;
	[SerializeField] [UsedImplicitly] private TextMeshProUGUI currentCoinsDisplay;
	/// <summary>
	/// Lower bound in seconds for holding the purchase effect, used when the animator reports a
	/// zero-length state.
	/// </summary>
	[SerializeField] [UsedImplicitly] private float animationHoldMinimum;

	/// <summary>
	/// Stored by CloseThenCallback and invoked once from OnDestroy, so the action runs only as the
	/// dialog is torn down.
	/// </summary>
	private Action closeCallback;
	/// <summary>
	/// True from a successful purchase or video reward until PlayPurchaseEffectCoroutine finishes;
	/// it makes the click handlers return early and stops LivesCoroutine from auto-closing
	/// mid-animation.
	/// </summary>
	private bool purchaseInProgress;
	/// <summary>
	/// Kept so HandleVideoAdConfimationDialogResult can destroy the confirmation it opened.
	/// </summary>
	private GameObject videoAdConfimationDialog;

	public static GameObject Create(GameObject template)
	{
		return DialogManager.Instance.ShowDialog(template);
	}

	/// <summary>
	/// UpdateLivesOfferData must run before CostString so the label shows the recomputed price.
	/// </summary>
	private void Start()
	{
		App.Instance.EventManager.SendEvent<OutOfLivesDialogShown>();
		UpdateLivesOfferData();
		CostText.text = _livesOffer.CostString();

		RefreshVideoButton();
		StartCoroutine(LivesCoroutine());

		var facebookManager = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook);
		if (SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook).IsCompliantForSocialFeatures())
		{
			FacebookButton.interactable = true;
			if (facebookManager.IsAuthenticated())
			{
				if (facebookManager.IsDataLoaded())
				{
					// When lives are waiting, the notice's OK button closes this dialog through
					// OnHasGiftsConfirmCallback, and the button label is left unchanged.
#if FACEBOOK_GIFTING
					if (SocialUtils.GetHasReceivableLives)
					{
						var title = App.Instance.Localizer.GetLocalizedString(OutOfLivesTitle);
						var message = App.Instance.Localizer.GetLocalizedString(OutOfLivesMessage);
						var buttonYes = App.Instance.Localizer.GetLocalizedString("ButtonOK");
						DialogManager.Instance.ShowGenericDialog(title, message, buttonYes, string.Empty, OnHasGiftsConfirmCallback);
					}
					else
#endif
					{
						if (facebookManager.IsPermissionGranted("user_friends"))
						{
							App.Instance.Localizer.UpdateTextWithLocalizedString(FacebookButtonText, "ButtonAskFriends");
						}
						else
						{
							App.Instance.Localizer.UpdateTextWithLocalizedString(FacebookButtonText, "ButtonGrantPermission");
						}
					}
				}
				else
				{
					App.Instance.Localizer.UpdateTextWithLocalizedString(FacebookButtonText, "ButtonLoggingIn");
				}
			}
			else
			{
				App.Instance.Localizer.UpdateTextWithLocalizedString(FacebookButtonText, "ButtonFacebook");
			}
		}
		else
		{
			// Non-compliant players get no Facebook button at all, but the handlers below are
			// still subscribed.
			FacebookButton.gameObject.SetActive(false);
		}

		// These subscriptions are made in every case and are removed in OnDestroy.
		facebookManager.OnSocialNetworkPermissionAuthorized += HandleOnSocialNetworkPermissionAuthorized;
		facebookManager.OnSocialNetworkLoginChanged += HandleOnSocialNetworkLoginChanged;
		facebookManager.OnSocialNetworkDataLoaded += HandleOnSocialNetworkDataLoaded;

		if (App.Instance != null && App.Instance.EventManager != null)
		{
			// Paired with the ScreenVeilDisabled event sent in OnDestroy.
			App.Instance.EventManager.SendEvent<ScreenVeilEnabled>();
		}
		SupersonicManager.instance.videoRewardGranted += OnVideoRewardGranted;
		App.LocalPlayer.Profile.GetInventory().OnInventoryChanged += HandleCurrencyOnInventoryChanged;
		App.Instance.EventManager.RegisterListenerForEvent<NetworkDataLoaded>(HandleNetworkDataLoadEvent);
		App.Instance.EventManager.RegisterListenerForEvent<NetworkMonitorEvent>(OnNetworkStatusChanged);
		UpdateCurrentCoins();
	}

	/// <summary>
	/// Only Gold changes refresh the coin label; other inventory changes are ignored.
	/// </summary>
	void HandleCurrencyOnInventoryChanged(IInventoryItem inventoryType, int newQuanity)
	{
		if ((inventoryType as InventoryItem) == Currencies.Gold)
		{
			UpdateCurrentCoins();	
		}	
	}

	void HandleNetworkDataLoadEvent(NetworkDataLoaded param)
	{
		UpdateCurrentCoins();
	}

	/// <summary>
	/// A missing coin display is skipped, so prefabs without it still work.
	/// </summary>
	void UpdateCurrentCoins()
	{
		if (currentCoinsDisplay != null)
		{
			int currentCoins = App.LocalPlayer.Profile.GetInventory().QuantityInInventory(Currencies.Gold);

			currentCoinsDisplay.text = App.Instance.Localizer.FormatNumber(currentCoins);
		}
	}

	/// <summary>
	/// Item 0 of the offer is set to the maximum life count and item 1 to the player's heart
	/// upgrades. The price becomes coinsPerLife times the maximum, where the fallback per-life rate
	/// is the offer's cost divided by its starting life quantity, read before the overwrite.
	/// Example: a start of 5 lives for 900 coins gives 180 per life; with a maximum of 5 the cost
	/// stays 900, and a tunable value of 200 makes it 1000.
	/// </summary>
	private void UpdateLivesOfferData()
	{
		var livesOffer = _livesOffer;

		var lifeQuantityAtStart = livesOffer.InventoryItems[0].Quantity;
		var heartQuantityAtStart = livesOffer.InventoryItems[1].Quantity;

		livesOffer.InventoryItems[0].Quantity = InventoryItems.Life.MaximumAllowed();
		livesOffer.InventoryItems[1].Quantity = App.Instance.LocalPlayer.Profile.GetInventory().QuantityInInventory(UpgradeItems.HeartUpgrade);
		
		var originalPrice = livesOffer.Cost();
		var coinsPerLife = ServerSideTunablesManager.Instance.GetIntProperty("coinsPerLife", originalPrice / lifeQuantityAtStart);
		livesOffer._Cost = coinsPerLife * InventoryItems.Life.MaximumAllowed();
	}

	/// <summary>
	/// Re-enables the buttons on both pause and resume, whatever isPaused is.
	/// </summary>
	void OnApplicationPause(bool isPaused)
	{
		EnableButtons(true);
	}

	/// <summary>
	/// The video button is shown only when online and a video is available for the out-of-lives
	/// placement; Start, network events and the video reward all call this.
	/// </summary>
	private void RefreshVideoButton()
	{
		if (VideoButton == null)
		{
			return;
		}

		if (NetworkConnectionTester.IsConnectedToInternet()
		    && SupersonicManager.instance.GetIsVideoAvailable(SupersonicPlacement.outOfLivesPlacement))
		{
			VideoButton.gameObject.SetActive(true);
		}
		else
		{
			VideoButton.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Re-enables the button that HandleOnSocialNetworkLoginChanged disabled, then labels it by
	/// whether user_friends is granted.
	/// </summary>
	private void HandleOnSocialNetworkDataLoaded(SocialNetwork network)
	{
		var facebookManager = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook);
		if (network == SocialNetwork.Facebook)
		{
			FacebookButton.interactable = true;
			if (facebookManager.IsPermissionGranted("user_friends"))
			{
				App.Instance.Localizer.UpdateTextWithLocalizedString(FacebookButtonText, "ButtonAskFriends");
			}
			else
			{
				App.Instance.Localizer.UpdateTextWithLocalizedString(FacebookButtonText, "ButtonGrantPermission");
			}
		}
	}

	/// <summary>
	/// The callback is cleared after it runs so it fires only once.
	/// </summary>
	private void OnDestroy()
	{
		if (closeCallback != null)
		{
			closeCallback();
			closeCallback = null;
		}

		if (App.Instance != null && App.Instance.EventManager != null)
		{
			App.Instance.EventManager.SendEvent<ScreenVeilDisabled>();
			App.Instance.EventManager.UnregisterListenerForEvent<NetworkDataLoaded>(HandleNetworkDataLoadEvent);
			App.Instance.EventManager.UnregisterListenerForEvent<NetworkMonitorEvent>(OnNetworkStatusChanged);
		}

		var facebookManager = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook);
		facebookManager.OnSocialNetworkPermissionAuthorized -= HandleOnSocialNetworkPermissionAuthorized;
		facebookManager.OnSocialNetworkLoginChanged -= HandleOnSocialNetworkLoginChanged;
		facebookManager.OnSocialNetworkDataLoaded -= HandleOnSocialNetworkDataLoaded;

		SupersonicManager.instance.videoRewardGranted -= OnVideoRewardGranted;
		App.LocalPlayer.Profile.GetInventory().OnInventoryChanged -= HandleCurrencyOnInventoryChanged;
	}

	/// <summary>
	/// Ignored during a purchase, or when the player is not compliant or cannot attempt a login.
	/// Unauthenticated players start a login, and its result comes back through the login-changed
	/// and data-loaded handlers.
	/// </summary>
	public void OnFacebookButtonClick()
	{
		if (purchaseInProgress)
		{
			return;
		}

		var facebookManager = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook);
		if (SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook).IsCompliantForSocialFeatures()
			&& SocialFactory.CanAttemptSocialNetworkLogin())
		{
			if (facebookManager.IsAuthenticated())
			{
#if FACEBOOK_GIFTING
				// Get gifts
				if (SocialTrackedData.instance.CanAskForLives())
				{
					SocialUtils.SendUsingFriendSelector(RequestType.Ask, SourceNames.OutOfLivesDialog, GiftType.Life);
					// The ask flag is cleared after sending, so the next click takes the
					// not-available branch until SocialTrackedData allows asking again.
					SocialTrackedData.instance.SetAskForLives(false);
				}
				else
				{
					var title = App.Instance.Localizer.GetLocalizedString("RequestNotAvailableTitle");
					var message = App.Instance.Localizer.GetLocalizedString("RequestNotAvailableMessage");
					var buttonYes = App.Instance.Localizer.GetLocalizedString("ButtonOK");
					DialogManager.Instance.ShowGenericDialog(title, message, buttonYes, string.Empty, null);
					CopernicusObject.instance.ReportUIBehavior(SourceNames.OutOfLivesDialog, "Lives", string.Empty, "RequestFailed");
				}
#endif
			}
			else
			{
				facebookManager.Login();
			}
		}
	}

	void OnNetworkStatusChanged(NetworkMonitorEvent networkEvent)
	{
		RefreshVideoButton();
	}

	/// <summary>
	/// Both login and logout disable the button with a logging-in label until
	/// HandleOnSocialNetworkDataLoaded enables it again.
	/// </summary>
	private void HandleOnSocialNetworkLoginChanged(SocialNetwork network, SocialLoginType type)
	{
		if (network == SocialNetwork.Facebook)
		{
			if (type == SocialLoginType.LogOut || type == SocialLoginType.LogIn)
			{
				FacebookButton.interactable = false;
				App.Instance.Localizer.UpdateTextWithLocalizedString(FacebookButtonText, "ButtonLoggingIn");
			}
		}
	}

	/// <summary>
	/// The label comes from the granted list passed in, not from a new query to the manager.
	/// </summary>
	private void HandleOnSocialNetworkPermissionAuthorized(SocialNetwork network, string[] grantedPermission)
	{
		if (network == SocialNetwork.Facebook)
		{
			if (grantedPermission.Contains("user_friends"))
			{
				App.Instance.Localizer.UpdateTextWithLocalizedString(FacebookButtonText, "ButtonAskFriends");
			}
			else
			{
				App.Instance.Localizer.UpdateTextWithLocalizedString(FacebookButtonText, "ButtonGrantPermission");
			}
		}
	}

	private void OnHasGiftsConfirmCallback()
	{
		OnCloseClick();
	}

	/// <summary>
	/// On the map or while crafting the dialog only closes. Inside a level it closes first, and
	/// OnDestroy then runs ReturnToMap(false).
	/// </summary>
	public override void OnCloseClick()
	{
		if (purchaseInProgress)
		{
			return;
		}

		if (App.SceneNavigator.IsOnMap || Hud.Instance.GetCrafting().isInCraftingState)
		{
			Close();
		}
		else
		{
			CloseThenCallback(() => ReturnToMap(false));
		}
	}

	public void CloseThenCallback(Action callback)
	{
		closeCallback = callback;
		Close();
	}

	protected void ReturnToMap(bool won)
	{
		// The quit event is sent before the map transition, while GameState.Level still refers to
		// the level being left.
		App.Instance.EventManager.SendEvent(new PlayerQuitLevel{Level = App.GameState.Level});
		App.LocalPlayer.Metagame.MapFromEndOfLevel(won);
	}

	/// <summary>
	/// When the profile cannot purchase the offer, the coin store opens instead. The failure
	/// callback is null, so a failed purchase does nothing here.
	/// </summary>
	public void OnBuyClick()
	{
		if (purchaseInProgress)
		{
			return;
		}
		
		var profile = App.LocalPlayer.Profile;

		if (profile.CanPurchaseOffer(_livesOffer))
		{
			profile.PurchaseOffer(_livesOffer, OnOfferSuccessful, null, OnOfferDeferred);
		}
		else
		{
			Hud.Instance.ShowCoinStore("Out Of Lives", true);
		}
	}

	/// <summary>
	/// Buttons are disabled and the flag is set before the effect starts; a coin refill always
	/// closes the dialog when the animation ends.
	/// </summary>
	private void OnOfferSuccessful(IOffer offer)
	{
		EnableButtons(false);

		purchaseInProgress = true;
		StartCoroutine(PlayPurchaseEffectCoroutine(TriggerShowFiveHearts, true));

		App.Instance.EventManager.SendEvent(new VirtualCurrencySpent{ Offer = offer});
	}

	/// <summary>
	/// Toggles the Button components themselves, separately from the interactable flag that the
	/// Facebook handlers set.
	/// </summary>
	private void EnableButtons(bool enabled)
	{
		if (VideoButton != null)
		{
			VideoButton.enabled = enabled;
		}

		if (FacebookButton != null)
		{
			FacebookButton.enabled = enabled;
		}

		if (CoinButton != null)
		{
			CoinButton.enabled = enabled;
		}
	}

	/// <summary>
	/// The video button is hidden in both cases; only the confirmation's result handler shows it
	/// again.
	/// </summary>
	public void OnAdClick()
	{
		if (purchaseInProgress)
		{
			return;
		}
		
		if (SupersonicManager.instance.GetIsVideoAvailable(SupersonicPlacement.outOfLivesPlacement))
		{
			string bodyText = App.Localizer.GetLocalizedString("VideoAdConfimationBody_Heart");
			string Watch = App.Localizer.GetLocalizedString("VideoAdConfirmationYesButton");
			string No = App.Localizer.GetLocalizedString("VideoAdConfirmationNoButton");

			videoAdConfimationDialog = DialogManager.Instance.ShowGenericYesNoDialog(GenericYesNoDialog.DialogMode.YesNoWithoutTitle, string.Empty, bodyText, Watch, No, string.Empty, true,
																					 HandleVideoAdConfimationDialogResult, "VideoAdConfimationDialog", Hud.Instance.ErrorDialogAnchor);
		}
		VideoButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Any result destroys the confirmation and restores the video button; only Yes plays the
	/// video, and the reward arrives through OnVideoRewardGranted.
	/// </summary>
	private void HandleVideoAdConfimationDialogResult(GenericYesNoDialog.DialogResult result)
	{
		switch (result)
		{
			case GenericYesNoDialog.DialogResult.YesButtonClicked:
				SupersonicManager.instance.ShowRewardedVideo(SupersonicPlacement.outOfLivesPlacement);
				break;

			case GenericYesNoDialog.DialogResult.NoButtonClicked:
			default:
				break;
		}

		Destroy(videoAdConfimationDialog);
		videoAdConfimationDialog = null;
		VideoButton.gameObject.SetActive(true);
	}

	void OnVideoRewardGranted(IronSourcePlacement placement)
	{
		// The reward amount comes from a tunable keyed by spender status and defaults to 1 life.
		var sstKey = VideoSSTValues.CreateSSTKey(SupersonicManager.instance.isSpender, "outOfLivesReward");
		int rewardAmount = ServerSideTunablesManager.Instance.GetIntProperty(sstKey, 1);
		
		var lifeGate = (ILifeGate)App.LocalPlayer.Metagame;
		lifeGate.GainLife(rewardAmount);

		purchaseInProgress = true;
		// Because && binds tighter than ||, this reads (level requires lives and the game is lost)
		// or lives are full. Example: one life gained on the map while below the maximum gives
		// false, so the dialog stays open with its buttons re-enabled.
		var shouldCloseAfterAnimation = App.GameState.Level != null && App.GameState.Level.RequiresLives && App.GameState.GameLost || lifeGate.LivesFull();
		StartCoroutine(PlayPurchaseEffectCoroutine(TriggerShowOneHeart, shouldCloseAfterAnimation));
		RefreshVideoButton();
	}

	/// <summary>
	/// The animation runs only when a LivesWidget is active; otherwise the coroutine goes straight
	/// to the restart and close steps. Widget updates are paused during the effect and resumed
	/// after the collect animation.
	/// </summary>
	private IEnumerator PlayPurchaseEffectCoroutine(string triggerName, bool closeAfterAnimation)
	{
		if (LivesWidget.LastInstance != null && LivesWidget.LastInstance.isActiveAndEnabled)
		{
			LivesWidget.LastInstance.DisableUpdates(true);
			MainDialogAnimator.Play(closeAfterAnimation ? "OutofLives_Outro_Refill" : "OutofLives_Outro_Refill_JustHeartOn");
			PurchaseEffectsAnimator.gameObject.SetActive(true);
			PurchaseEffectsAnimator.SetTrigger(triggerName);
			yield return new WaitForNotAnimationState(PurchaseEffectsAnimator, string.Empty, "Idle");

			// the custom animator returns 0 sometimes for the length... just trust a minimum time as a fail-safe
			var animationTime = Mathf.Max(animationHoldMinimum, PurchaseEffectsAnimator.GetCurrentAnimatorStateInfo(0).length);
			yield return new WaitForSeconds(animationTime);

			LivesWidget.LastInstance.PlayCollectAnimation();
			PurchaseEffectsAnimator.gameObject.SetActive(false);
			LivesWidget.LastInstance.DisableUpdates(false);
		}

		// Restarting happens only for a lost game opened at the point of loss, before the dialog
		// closes.
		if (App.SceneNavigator.CurrentLevel != null && App.GameState.GameLost && IsPointOfLoss)
		{
			App.SceneNavigator.GoToLevel(App.SceneNavigator.CurrentLevel);
		}

		// The flag is cleared before closing so LivesCoroutine can auto-close again if the dialog
		// stays open.
		purchaseInProgress = false;
		if (closeAfterAnimation)
		{
			MainDialogAnimator.enabled = false;
			Close();
		}
		else
		{
			EnableButtons(true);
		}
	}

	/// <summary>
	/// Called when the purchase is deferred. Inside a level, empty lives without active infinite
	/// lives go to the map; otherwise the level is retried. The dialog closes in every case.
	/// </summary>
	private void OnOfferDeferred(IOffer offer)
	{
		var meta = App.LocalPlayer.Metagame;
		var lifeGate = (ILifeGate)meta;
		var currentLevel = App.SceneNavigator.CurrentLevel;
		if (currentLevel != null)
		{
			if (lifeGate.LivesEmpty() && !App.Instance.LocalPlayer.Profile.GetTemporals().IsActive(TemporalItems.InfiniteLives))
			{
				App.SceneNavigator.GoToMap();
			}
			else
			{
				meta.RetryLevel(currentLevel);
			}
		}

		Close();
	}

	/// <summary>
	/// Shows minutes and zero-padded seconds, for example 247 seconds as "4:07"; a zero or negative
	/// span shows an empty timer.
	/// </summary>
	void SetLives(TimeSpan timeUntilNext)
	{
		App.Instance.Localizer.UpdateTextWithString(CountdownTimer, timeUntilNext.TotalSeconds > 0 ? string.Format("{0}:{1:00}", timeUntilNext.Minutes, timeUntilNext.Seconds) : string.Empty);
	}

	/// <summary>
	/// Polls every 0.25 seconds for the dialog's lifetime. It closes the dialog once lives are full
	/// and no purchase is running, shows the coin button only while lives are empty, and refreshes
	/// the countdown from LifeCheck.
	/// </summary>
	IEnumerator LivesCoroutine()
	{
		var delay = new WaitForSeconds(0.25f);
		var meta = App.LocalPlayer.Metagame;
		var lifeGate = (ILifeGate)meta;
		while (true)
		{
			if (meta != null)
			{
				if (lifeGate.LivesFull() && !purchaseInProgress)
				{
					Close();
				}

				TimeSpan timeUntilNext;
				lifeGate.LifeCheck(out timeUntilNext);

				CoinButton.gameObject.SetActive(lifeGate.LivesEmpty());
				SetLives(timeUntilNext);
			}

			yield return delay;
		}
	}
}
