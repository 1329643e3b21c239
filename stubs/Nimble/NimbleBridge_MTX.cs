// Stand-in for the Nimble SDK's Unity bridge: the store (MTX). There is no app store here, so it
// answers unpaid: its catalog is the game's offers for money (Bejeweled.OfferDescription, priced in
// cents), a purchase is accepted and its transaction then fails (billing not available) so that
// nothing is granted, no transaction is ever recovered, and a restore finishes with none purchased.
// Callbacks and notifications come on the next frame, as the native side's would.
using System.Collections.Generic;
using Bejeweled;
using UnityEngine.StandIn;

public class NimbleBridge_MTX
{
	public delegate void TransactionCallback(NimbleBridge_MTXTransaction transaction);

	private static readonly NimbleBridge_MTX Component = new NimbleBridge_MTX();

	private readonly Dictionary<string, NimbleBridge_MTXTransaction> pending = new Dictionary<string, NimbleBridge_MTXTransaction>();
	private int transactions;

	public static NimbleBridge_MTX GetComponent()
	{
		return Component;
	}

	public void RefreshAvailableCatalogItems()
	{
		NimbleBridge_NotificationCenter.Post("nimble.notification.mtx.refreshcatalogfinished", new Dictionary<string, object> { { "result", "1" } });
	}

	public NimbleBridge_MTXCatalogItem[] GetAvailableCatalogItems()
	{
		List<NimbleBridge_MTXCatalogItem> items = new List<NimbleBridge_MTXCatalogItem>();
		foreach (OfferDescription offer in OfferDescription.Offers.All.Items()) {
			if (offer.Currency() != null) continue;
			items.Add(new NimbleBridge_MTXCatalogItem(offer.Key(), offer.Cost() / 100f, offer.CostString(),
				offer.IsDurable() ? NimbleBridge_MTXCatalogItem.Type.NONCONSUMABLE : NimbleBridge_MTXCatalogItem.Type.CONSUMABLE,
				new Dictionary<string, object> { { "desc2", offer.Key() } }));
		}
		return items.ToArray();
	}

	public NimbleBridge_Error PurchaseItem(string sku, TransactionCallback receiptCallback, TransactionCallback purchaseCallback)
	{
		NimbleBridge_MTXTransaction transaction = new NimbleBridge_MTXTransaction("T" + ++transactions, sku, new NimbleBridge_Error(NimbleBridge_Error.Code.BILLING_NOT_AVAILABLE));
		pending[transaction.GetTransactionId()] = transaction;
		Engine.Post(() => purchaseCallback(transaction));
		return NimbleBridge_Error.None;
	}

	public NimbleBridge_MTXTransaction[] GetRecoveredTransactions()
	{
		return new NimbleBridge_MTXTransaction[0];
	}

	public NimbleBridge_Error ResumeTransaction(string transactionId, TransactionCallback receiptCallback, TransactionCallback purchaseCallback, TransactionCallback itemGrantedCallback, TransactionCallback finalizeCallback)
	{
		return new NimbleBridge_Error(NimbleBridge_Error.Code.UNKNOWN);
	}

	public void ItemGranted(string transactionId, NimbleBridge_MTXCatalogItem.Type itemType, TransactionCallback callback)
	{
		Complete(transactionId, callback, false);
	}

	public void FinalizeTransaction(string transactionId, TransactionCallback callback)
	{
		Complete(transactionId, callback, true);
	}

	public void RestorePurchasedTransactions()
	{
		NimbleBridge_NotificationCenter.Post("nimble.notification.mtx.restorepurchasedtransactionsfinished", new Dictionary<string, object> { { "result", "1" } });
	}

	public NimbleBridge_MTXTransaction[] GetPurchasedTransactions()
	{
		return new NimbleBridge_MTXTransaction[0];
	}

	private void Complete(string transactionId, TransactionCallback callback, bool finalized)
	{
		NimbleBridge_MTXTransaction transaction;
		if (!pending.TryGetValue(transactionId, out transaction)) return;
		if (finalized) pending.Remove(transactionId);
		Engine.Post(() => callback(transaction));
	}
}
