using System;
using System.Collections.Generic;
using UnityEngine;
using Bejeweled;

public class MobileMTXManager : MonoBehaviour, IMTX
{
    private string _lastTransactionId;
    
    public OfferDescription[] availableOffers;
    
    [HideInInspector]
    public Dictionary<string, NimbleBridge_MTXCatalogItem> offerKeyToItem;
    private OfferHandler offerHandler;
    private ReceiptHandler receiptHandler;
    private Queue<NimbleBridge_MTXTransaction> recoveredTransactions;
    private NimbleBridge_NotificationListener mtxListener;
    private bool requireRecieptVerification = false;
    private OnRestorePurchasesDelegate handleNextRestoreMessage = null;

    private void Start()
    {
        Bejeweled.Logger.SetFormat("MTXManager", Bejeweled.Logger.FormatStyle.DarkBlue);
        mtxListener = new NimbleBridge_NotificationListener(OnMTXNotification);
        NimbleBridge_NotificationCenter.RegisterListener("nimble.notification.mtx.refreshcatalogfinished", mtxListener);
        NimbleBridge_NotificationCenter.RegisterListener("nimble.notification.mtx.restorepurchasedtransactionsfinished", mtxListener);

		NimbleBridge_MTX.GetComponent().RefreshAvailableCatalogItems();
    }

    private void OnDestroy()
    {
        if (mtxListener!=null)
        {
            NimbleBridge_NotificationCenter.UnregisterListener(mtxListener);
        }
    }

    //Checks service/catalog has loaded. Needs to be null checked client side, returns false if not initialised
    public bool IsServiceReady()
    {
        if (offerKeyToItem != null && offerKeyToItem.Count > 0)
            return true;
        return false;
    }


    //Retrieves price for specific offer to allow custom menu to work nicely
    public float TryGetMTXItemPrice(string offerKey)
    {
        if (!ValidateOffer(offerKey))
        {
            return -1;
        }
        var item = GetMTXItemForOfferKey(offerKey) as NimbleBridge_MTXCatalogItem;
        if (item != null)
            return item.GetPriceDecimal();
        return -1;
    }
    
    public string TryGetMTXItemPriceWithCurrencyAndFormat(string offerKey)
    {
        if (!ValidateOffer(offerKey))
        {
            return null;
        }
        var item = GetMTXItemForOfferKey(offerKey) as NimbleBridge_MTXCatalogItem;
        if (item != null)
            return item.GetPriceWithCurrencyAndFormat();
        return null;
    }

    public void InitializeOfferItems(ref OfferDescription[] offers)
    {
        availableOffers = offers;
    }

    public void RequireReceiptVerification(bool enabled)
    {
        requireRecieptVerification = enabled;
    }

    public void RegisterReceiptHandler(ReceiptHandler handler)
    {
        receiptHandler = handler;
    }

    public OfferDescription GetOfferForKey(string offerKey)
    {
        if (availableOffers == null)
        {
            return null;
        }
        if (offerKey == null)
        {
            return null;
        }
        var availableOffer = Array.Find(availableOffers, element => element.Key() == offerKey);
        return availableOffer;
    }

    public void ReceiptCallBack(NimbleBridge_MTXTransaction transaction)
    {
        if (transaction.GetError().IsNull() && requireRecieptVerification)
        {
            HandleSuccessfulTransaction(transaction);
        }
        else if (requireRecieptVerification)
        {
            HandleFailedTransaction(transaction);
        }

        if (receiptHandler != null)
        {
            MTXTransactionResult transactionResult = getTransactionResult(transaction);            
            receiptHandler.DoReceiptCallback(transactionResult);
        }

    }

    private MTXTransactionResult getTransactionResult(NimbleBridge_MTXTransaction nimbleTransaction)
    {
        string itemId = nimbleTransaction.GetItemSku();
        IMTX iMTX = MTX.GetManager();
        string offerKey = iMTX.GetOfferKeyForMTXItem(itemId);
        OfferDescription offer = OfferDescription.FromOfferKey(offerKey);
        NimbleBridge_Error transError = nimbleTransaction.GetError();
        NimbleBridge_Error.Code error = NimbleBridge_Error.Code.OK;
        NimbleBridge_Error.Code errorCause = NimbleBridge_Error.Code.OK;
        if (!transError.IsNull())
        {
            error = transError.GetCode();
            NimbleBridge_Error cause = transError.GetCause();
            if (cause.IsNull())
            {
                errorCause = NimbleBridge_Error.Code.UNKNOWN;
            }
            else
            {
                errorCause = cause.GetCode();
            }
        }
        MTXTransactionResult mtxTransactionResult = new MTXTransactionResult(offer, nimbleTransaction.GetTransactionId(), transError.IsNull(),
            (int)error, (int)errorCause); 
        return mtxTransactionResult;
    }

    public void PurchaseOffer(string offerKey, OnOfferDelegate success, OnMTXErrorDelegate failure, OnOfferDelegate deferred)
    {
        if (offerHandler != null)
        {

            return;
        }
		
        offerHandler = new OfferHandler(offerKey, success, failure, deferred);

        if (offerKeyToItem == null)
        {
            _lastTransactionId = null;
            offerHandler.DoFailure(100);
            offerHandler = null;
            return;
        }
        if (!offerKeyToItem.ContainsKey(offerKey))
        {
            _lastTransactionId = null;
            offerHandler.DoFailure(100);
            offerHandler = null;
            return;
        }
        NimbleBridge_MTXCatalogItem mtxItem = offerKeyToItem[offerKey];
        NimbleBridge_Error error = NimbleBridge_MTX.GetComponent().PurchaseItem(mtxItem.GetSku(), ReceiptCallBack, PurchaseCallback);
        if (!error.IsNull())
        {
            _lastTransactionId = null;
            offerHandler.DoFailure((int)error.GetCode());
            offerHandler = null;
        }
    }

    public void RecoverTransactions(OnOfferDelegate success, OnMTXErrorDelegate failure, OnOfferDelegate deferred)
    {
        if (offerHandler != null)
        {
            return;
        }
        if (offerKeyToItem == null)
        {
            return;
        }
        recoveredTransactions = new Queue<NimbleBridge_MTXTransaction>(NimbleBridge_MTX.GetComponent().GetRecoveredTransactions());
        if (recoveredTransactions.Count == 0)
        {
            recoveredTransactions = null;
            return;
        }
        offerHandler = new OfferHandler(success, failure, deferred);
        HandleRecoveredTransactions();
    }

    public void RestorePurchases(OnRestorePurchasesDelegate onRestore)
    {
        this.handleNextRestoreMessage = onRestore;
        NimbleBridge_MTX.GetComponent().RestorePurchasedTransactions();
    }


    private void OnMTXNotification(string name, Dictionary<string, object> userData, NimbleBridge_NotificationListener listener)
	{
		if(name=="nimble.notification.mtx.refreshcatalogfinished")
		{
            //We now have MTX callback status - pull the offer list into tunables so we have an authoritative list.
            //This contains prices and localised currencies :)
            ServerSideTunablesManager.Instance.RegisterVariableInjector(new MTXOfferInjector());

		} else if(name == "nimble.notification.mtx.restorepurchasedtransactionsfinished")
        {
            if (handleNextRestoreMessage == null)
            {
                return;
            }
           
            bool result = false;
            List<OfferDescription> offers = new List<OfferDescription>();
            if (userData != null)
            {
                result = userData.ContainsKey("result") && (string)userData["result"] == "1";
                if (!result && userData.ContainsKey("error"))
                {
                    Dictionary<string, object> error = userData["error"] as Dictionary<string, object>;
                    if (error != null && error.ContainsKey("code") && error.ContainsKey("reason"))
                    {
#if UNITY_EDITOR
                        Debug.LogWarning("Could not retrieve transactions: " + error["code"] + " " + error["reason"]);
#endif
                    }
                }

            }

            if (result)
            {
                NimbleBridge_MTXTransaction[] purchasedTransactions = NimbleBridge_MTX.GetComponent().GetPurchasedTransactions();
                foreach (NimbleBridge_MTXTransaction purchasedTransaction in purchasedTransactions)
                {
                    string itemId = purchasedTransaction.GetItemSku();
                    string offerKey = GetOfferKeyForMTXItem(itemId);
                    StoreItem storeItem = StoreItem.FromString(offerKey);
                    if(storeItem == null)
                    {
                        continue;
                    }
                    offers.Add(storeItem.offer);
                }
            }
            OfferDescription[] offerArray = offers.ToArray();
            if (result && offerArray.Length > 0)
            {
                CopernicusObject.instance.ReportMTXRestored(offerArray);                
            }
            handleNextRestoreMessage(result, offerArray);
            handleNextRestoreMessage = null;
		}
	}

    public void BuildCatalogMap()
    {
        NimbleBridge_MTXCatalogItem[] items = NimbleBridge_MTX.GetComponent().GetAvailableCatalogItems();

        offerKeyToItem = new Dictionary<string, NimbleBridge_MTXCatalogItem>();

        for (int i = 0; i < items.Length; i++)
        {
            NimbleBridge_MTXCatalogItem item = items[i];
            Dictionary<string, object> additionalInfo = item.GetAdditionalInfoDictionary();
            string desc2 = null;
            object desc2Obj;
            if (additionalInfo.TryGetValue("desc2", out desc2Obj))
            {
                if (desc2Obj != null)
                {
                    desc2 = desc2Obj.ToString();
                }
            }
            if (!string.IsNullOrEmpty(desc2))
            {
                desc2 = BejUtil.chomp(desc2);
                if (!ValidateOffer(desc2))
                {
                    continue;
                }
                offerKeyToItem[desc2] = item;
            }
        }

    }

    private bool ValidateOffer(string offerKey)
    {
        var availableOffer = Array.Find(availableOffers, element => element.Key() == offerKey);
        return availableOffer != null;
    }

    private class OfferHandler
    {
        public string OfferKey;
        private OnOfferDelegate OnSuccess;
        private OnMTXErrorDelegate OnFailure;
        private OnOfferDelegate OnDeferred;

        public OfferHandler(string offerKey, OnOfferDelegate onSuccess, OnMTXErrorDelegate onFailure, OnOfferDelegate onDeferred)
        {
            OfferKey = offerKey;
            OnSuccess = onSuccess;
            OnFailure = onFailure;
            OnDeferred = onDeferred;
        }

        public OfferHandler(OnOfferDelegate onSuccess, OnMTXErrorDelegate onFailure, OnOfferDelegate onDeferred)
        {
            OnSuccess = onSuccess;
            OnFailure = onFailure;
            OnDeferred = onDeferred;
        }

        public void DoSuccess()
        {
            if (OnSuccess == null)
            {
                return;
            }
            OfferDescription offer = OfferDescription.FromOfferKey(OfferKey);
            OnSuccess(offer);
        }

        public void DoFailure(int code)
        {
            if (OnFailure == null)
            {
                return;
            }
            OfferDescription offer = OfferDescription.FromOfferKey(OfferKey);
            OnFailure(offer, code);
        }

        public void DoDeferred()
        {
			if (OnDeferred == null)
			{
				return;
			}
            OfferDescription offer = OfferDescription.FromOfferKey(OfferKey);
            OnDeferred(offer);
        }

    }

    private void HandleRecoveredTransactions()
    {
        NimbleBridge_MTXTransaction transaction;
        do
        {
            if (recoveredTransactions == null || recoveredTransactions.Count == 0)
            {
                transaction = null;
                break;
            }
            transaction = recoveredTransactions.Dequeue();
            offerHandler.OfferKey = GetOfferKeyForMTXItem(transaction.GetItemSku());
        } while (offerHandler.OfferKey == null);
        if (transaction == null)
        {
            recoveredTransactions = null;
            offerHandler = null;
            return;
        }
        NimbleBridge_MTX.GetComponent().ResumeTransaction(transaction.GetTransactionId(),
            ReceiptCallBack, PurchaseCallback, ItemGrantedCallback, FinalizeCallback);
    }

    private void HandleSuccessfulTransaction(NimbleBridge_MTXTransaction transaction)
    {
        _lastTransactionId = transaction.GetTransactionId();
        if (App.Instance.PlugIns.GetValueIndexFromArrayInRegistry("thr", _lastTransactionId) < 0)
        {
            App.Instance.PlugIns.SaveValueToArrayInRegistry("thr", _lastTransactionId);
            offerHandler.DoSuccess();
        }
        else
        {
            offerHandler.DoFailure(666);
        }

        NimbleBridge_MTX.GetComponent().ItemGranted(transaction.GetTransactionId(), GetMTXItemType(offerHandler.OfferKey), ItemGrantedCallback);
        if (recoveredTransactions == null)
        {
            offerHandler = null;
        }
    }

    private void HandleFailedTransaction(NimbleBridge_MTXTransaction transaction)
    {
        NimbleBridge_MTX.GetComponent().FinalizeTransaction(transaction.GetTransactionId(), FinalizeCallback);
        NimbleBridge_Error.Code errorCode = transaction.GetError().GetCode();
        if (errorCode == NimbleBridge_Error.Code.AMAZON_RECEIPT_VERIFICATION)
        {
            NimbleBridge_Error error = NimbleBridge_MTX.GetComponent().ResumeTransaction(transaction.GetTransactionId(), ReceiptCallBack, PurchaseCallback, ItemGrantedCallback, FinalizeCallback);
            if (error != null && !error.IsNull() && error.GetCode() != NimbleBridge_Error.Code.OK)
            {
                offerHandler.DoFailure((int)transaction.GetError().GetCode());                
            }
        }
        else if (errorCode == NimbleBridge_Error.Code.USER_CANCELED)
        {
            _lastTransactionId = null;
            offerHandler.DoDeferred();
        }
        else
        {
            _lastTransactionId = null;
            offerHandler.DoFailure((int)transaction.GetError().GetCode());
        }
        if (recoveredTransactions == null)
        {
            offerHandler = null;
        }
    }

    private void PurchaseCallback(NimbleBridge_MTXTransaction transaction)
    {
        if (transaction.GetError().IsNull())
        {
            if (!requireRecieptVerification)
            {
                HandleSuccessfulTransaction(transaction);
            }
        }
        else
        {
            HandleFailedTransaction(transaction);
        }
    }

    private void ItemGrantedCallback(NimbleBridge_MTXTransaction transaction)
    {
        NimbleBridge_MTX.GetComponent().FinalizeTransaction(transaction.GetTransactionId(), FinalizeCallback);
    }

    private void FinalizeCallback(NimbleBridge_MTXTransaction transaction)
    {
        HandleRecoveredTransactions();
    }

    public System.Object GetMTXItemForOfferKey(string offerKey)
    {
        if (offerKeyToItem.ContainsKey(offerKey))
        {
            return offerKeyToItem[offerKey];
        }
        return null;
    }


    public string GetLastTransactionId()
    {
        return _lastTransactionId;
    }


    private NimbleBridge_MTXCatalogItem.Type GetMTXItemType(string offerKey)
    {
        if (offerKeyToItem.ContainsKey(offerKey))
        {
            return offerKeyToItem[offerKey].GetItemType();
        }
        return NimbleBridge_MTXCatalogItem.Type.UNKNOWN;
    }

    public string GetOfferKeyForMTXItem(string mtxItemSku)
    {
        if (mtxItemSku == null)
        {
            return null;
        }
        string offerKey = null;
        foreach (KeyValuePair<string, NimbleBridge_MTXCatalogItem> item in offerKeyToItem)
        {
            if (item.Value.GetSku() == mtxItemSku)
            {
                offerKey = item.Key;
            }
        }
        return offerKey;
    }
}
