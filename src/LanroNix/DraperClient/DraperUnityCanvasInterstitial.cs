/*
 * A Unity UI interstitial ad. Init must run before LoadCoroutine, because it sets the colours, the
 * close sprite, the action callback and a fresh AdImage. LoadCoroutine downloads the payload's
 * "asset" image, matches the aspect ratio, sets IsLoaded and calls back with itself. Show
 * activates the object. HandleClicked forwards the payload to the action callback and then closes.
 * Close hides the ad, reports whether it was clicked, and releases it.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace LanroNix.DraperClient
{
	public class DraperUnityCanvasInterstitial : MonoBehaviour, IAd
	{
		public Image background;
		public Image closeButton;
		public RawImage adRawImage;
		public RectTransform adRectTransform;

		public DraperUnityCanvasInterstitial()
			: base()
		{
		}

		private Hashtable payload;
		private bool wasClicked;
		private ShowCompletedDelegate showCompletedCallback;
		private DraperNativeCanvasAdProvider.ProviderHandleActionDelegate handleActionCallback;
		private AdImage adImage;

		public bool HasReward
		{
			get
			{
				return false;
			}
		}
		
		public void Init(DraperNativeCanvasAdProvider.ProviderHandleActionDelegate handleAction, Color backgroundColor, Sprite closeButtonSprite, IAppStoreView appStoreView)
		{
			background.color = backgroundColor;
			handleActionCallback = handleAction;
			closeButton.sprite = closeButtonSprite;
			adImage = new AdImage();
			this.AppStoreView = appStoreView;
		}

		public IEnumerator LoadCoroutine(Hashtable payload, Action<IAd> createAdCallback)
		{
			if (payload != null && payload.ContainsKey("asset"))
			{
				this.payload = payload;
				yield return adImage.Load(payload["asset"] as string);

				Texture2D adTexture = adImage.GetTexture();

				AspectRatioFitter aspectRatioFitter = adRectTransform.GetComponent<AspectRatioFitter>();
				if (null != aspectRatioFitter)
				{
					// The 1.0f forces float division, so a 640x480 texture gives about 1.333.
					aspectRatioFitter.aspectRatio = 1.0f * adTexture.width / adTexture.height;
				}

				adRawImage.texture = adTexture;
				IsLoaded = adImage.IsLoaded();
			}
			else
			{
				IsLoaded = false;
			}
			
			// Runs on both branches, so the caller receives the ad even when IsLoaded is false.
			createAdCallback(this);
		}

		public void Release()
		{
			IsLoaded = false;
			Destroy(adImage.GetTexture());
			Destroy(gameObject);
		}

		public IAppStoreView AppStoreView { get; set; }
		public bool IsLoaded { get; protected set; }
		public bool IsShowing { get; protected set; }
		
		public void Show(ShowCompletedDelegate showCompleted)
		{
			showCompletedCallback = showCompleted;
			IsShowing = true;
			gameObject.SetActive(true);
		}

		public void Close()
		{
			gameObject.SetActive(false);
			IsShowing = false;
			showCompletedCallback(wasClicked);
			// Release destroys the game object, so a closed ad cannot be shown again.
			Release();
		}

		public void HandleClicked()
		{
			wasClicked = true;
			handleActionCallback(payload, true, this.AppStoreView);
			Close();
		}
	}
}
