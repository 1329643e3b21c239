/*
 * Callback signatures for purchases: errors with a code, offer events, receipts with SKU,
 * verification and error codes, and restore results.
 */
using Bejeweled.Monetizer;

namespace Bejeweled
{
	public delegate void OnMTXErrorDelegate(IOffer offer, int code);
	public delegate void OnOfferDelegate(IOffer offer);
	public delegate void OnReceiptDelegate(IOffer offer, string itemsku, bool verified, int error, int cause);
	public delegate void OnRestorePurchasesDelegate(bool success, OfferDescription[] offers);
}
