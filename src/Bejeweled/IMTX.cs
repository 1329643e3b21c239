/*
 * Declares the in-app purchase service: it maps item SKUs to offer keys and offers, looks up
 * prices, and builds the catalog. It also handles purchases and transaction recovery through
 * accepted, rejected and deferred callbacks, and covers restores and receipt handling.
 */
using Bejeweled.Content;

namespace Bejeweled
{
	public interface IMTX
	{
		bool IsServiceReady();
		string GetOfferKeyForMTXItem(string itemsku);
		OfferDescription GetOfferForKey(string offerkey);
		object GetMTXItemForOfferKey(string offerKey);
		void RegisterReceiptHandler (ReceiptHandler handler);
		/// <summary>
		/// The offers array is passed by ref, so an implementation may replace the caller's array
		/// itself, not only its elements.
		/// </summary>
		void InitializeOfferItems(ref OfferDescription[] offers);
		void BuildCatalogMap();
		void PurchaseOffer(string key, OnOfferDelegate onPurchaseAccepted, OnMTXErrorDelegate onPurchaseRejected, OnOfferDelegate onPurchaseDeferred);
		void RecoverTransactions(OnOfferDelegate onPurchaseAccepted, OnMTXErrorDelegate onPurchaseRejected, OnOfferDelegate onPurchaseDeferred);
		void RestorePurchases( OnRestorePurchasesDelegate onRestore );
		string GetLastTransactionId();
		float TryGetMTXItemPrice(string key);
		string TryGetMTXItemPriceWithCurrencyAndFormat(string key);
		void RequireReceiptVerification (bool require);
	}
}
