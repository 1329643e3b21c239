using Bejeweled;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The coin store: an entry for each offer for money, its description and cost on a buy button named
/// "Buy" and the offer's key, and a close button. A buy goes to the store as a sale deep link does:
/// with no network or store service it says so; otherwise the in-progress dialog shows until the
/// store's answer is dismissed.
/// </summary>
public class CoinStoreDialog : Dialog
{
	public Button OfferTemplate;
	public GameObject ConfirmationDialogPrefab;
	public GameObject InProgressPrefab;

	private GameObject InProgressDialog = null;

	void Start()
	{
		foreach (OfferDescription offer in OfferDescription.Offers.All.Items())
		{
			if (offer.Currency() == null)
			{
				Button entry = Instantiate(OfferTemplate, OfferTemplate.transform.parent, false);
				entry.name = "Buy" + offer.Key();
				App.Localizer.UpdateTextWithString(entry.GetComponentInChildren<Text>(), offer.Description() + " " + offer.CostString());
				entry.onClick.AddListener(() => Buy(offer));
			}
		}
		OfferTemplate.gameObject.SetActive(false);
	}

	void Buy(OfferDescription offer)
	{
		// We're going to make a purchase, so check network reachability
		// and Synergy service status
		if (!MTXDecider.GetInstance().IsFakePurchaseLoopEnabled())
		{
			if (!App.Instance.PlugIns.IsNetworkReachable())
			{
				StoreConfirmationDialog.Create(ConfirmationDialogPrefab, StoreConfirmationDialog.Type.FailedWithNoNetwork, null, null, null, null, null);
				return;
			}
			if (NimbleBridge_Network.GetComponent().GetNetworkStatus() != NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK)
			{
				StoreConfirmationDialog.Create(ConfirmationDialogPrefab, StoreConfirmationDialog.Type.FailedWithNoSynergyService, null, null, null, null, null);
				return;
			}
		}

		InProgressDialog = DialogManager.Instance.ShowDialog(InProgressPrefab);
		App.LocalPlayer.Profile.PurchaseOffer(offer, OnOfferSuccessful, OnOfferFailed, OnOfferDeferred);
	}

	private void OnDialogResultDelegate(StoreConfirmationDialog.Result result)
	{
		// Remove the "in progress" dialog, unless the purchase is tried again
		if (result != StoreConfirmationDialog.Result.Retry && InProgressDialog != null)
		{
			Destroy(InProgressDialog);
			InProgressDialog = null;
		}
	}

	private void OnOfferSuccessful(IOffer offer)
	{
		StoreConfirmationDialog.Create(ConfirmationDialogPrefab, StoreConfirmationDialog.Type.Success, OnDialogResultDelegate, offer, null, null, null);
	}

	private void OnOfferFailed(IOffer offer, int code)
	{
		StoreConfirmationDialog.Type dialogType = StoreConfirmationDialog.Type.FailedWithGeneralError;
		switch (code)
		{
		case 20003:
			dialogType = StoreConfirmationDialog.Type.FailedWithUserCancellation;
			break;
		case 100:
			dialogType = StoreConfirmationDialog.Type.FailedWithInternalError;
			break;
		case 20000:
			dialogType = StoreConfirmationDialog.Type.FailedWithNoGoogleAccount;
			break;
		}
		StoreConfirmationDialog.Create(ConfirmationDialogPrefab, dialogType, OnDialogResultDelegate, offer, OnOfferSuccessful, OnOfferFailed, OnOfferDeferred);
	}

	private void OnOfferDeferred(IOffer offer)
	{
		StoreConfirmationDialog.Create(ConfirmationDialogPrefab, StoreConfirmationDialog.Type.PurchaseDeferred, OnDialogResultDelegate, null, null, null, null);
	}
}
