/*
 * Shows the store's answer to a purchase as a dialog. Create opens the prefab through
 * DialogManager, keeps the callback, the offer and its three delegates, localizes the text and
 * shows Retry only when an offer is given and the type is not Success. Either button goes through
 * Close, which reports Ok or Retry to the callback and destroys the dialog; Retry then buys the
 * same offer again with the same delegates.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Bejeweled;

// The store's answer to a purchase, as a dialog: it went through, or why it did not. A failed
// purchase of an offer can be tried again from it.
public class StoreConfirmationDialog : MonoBehaviour
{
	public enum Type
	{
		Success,
		PurchaseDeferred,
		FailedWithNoNetwork,
		FailedWithNoSynergyService,
		FailedWithGeneralError,
		FailedWithUserCancellation,
		FailedWithInternalError,
		FailedWithNoGoogleAccount
	}

	public enum Result
	{
		Ok,
		Retry
	}

	public Text DescriptionLabel;
	public GameObject RetryButton;

	private Action<Result> callback;
	private IOffer offer;
	private OnOfferDelegate onSuccess;
	private OnMTXErrorDelegate onError;
	private OnOfferDelegate onDeferred;

	public static GameObject Create(GameObject prefab, Type type, Action<Result> callback, IOffer offer, OnOfferDelegate onSuccess, OnMTXErrorDelegate onError, OnOfferDelegate onDeferred)
	{
		GameObject dialogObject = DialogManager.Instance.ShowDialog(prefab);
		StoreConfirmationDialog dialog = dialogObject.GetComponent<StoreConfirmationDialog>();
		dialog.callback = callback;
		dialog.offer = offer;
		dialog.onSuccess = onSuccess;
		dialog.onError = onError;
		dialog.onDeferred = onDeferred;
		// The key is the enum name appended, e.g. Type.FailedWithNoNetwork gives
		// "StoreConfirmationFailedWithNoNetwork".
		App.Localizer.UpdateTextWithLocalizedString(dialog.DescriptionLabel, "StoreConfirmation" + type, null);
		dialog.RetryButton.SetActive(offer != null && type != Type.Success);
		return dialogObject;
	}

	public void OnOkClicked()
	{
		Close(Result.Ok);
	}

	public void OnRetryClicked()
	{
		Close(Result.Retry);
		// The purchase starts after the callback has seen Retry; Unity's Destroy waits for the end
		// of the frame, so this line still runs.
		App.LocalPlayer.Profile.PurchaseOffer(offer, onSuccess, onError, onDeferred);
	}

	private void Close(Result result)
	{
		if (callback != null)
		{
			callback(result);
		}
		Destroy(gameObject);
	}
}
