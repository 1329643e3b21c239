using Bejeweled;
using UnityEngine.UI;

/// <summary>
/// The coin store: an entry for each offer for money, its description and cost on a buy button named
/// "Buy" and the offer's key, and a close button. A buy goes to the store as a sale deep link does.
/// </summary>
public class CoinStoreDialog : Dialog
{
	public Button OfferTemplate;

	void Start()
	{
		foreach (OfferDescription offer in OfferDescription.Offers.All.Items())
		{
			if (offer.Currency() == null)
			{
				Button entry = Instantiate(OfferTemplate, OfferTemplate.transform.parent, false);
				entry.name = "Buy" + offer.Key();
				App.Localizer.UpdateTextWithString(entry.GetComponentInChildren<Text>(), offer.Description() + " " + offer.CostString());
				entry.onClick.AddListener(() => FindObjectOfType<DeepLinkController>().PurchaseOffer(offer));
			}
		}
		OfferTemplate.gameObject.SetActive(false);
	}
}
