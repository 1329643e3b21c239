namespace Bejeweled
{
	/// <summary>
	/// Hands a store transaction's receipt on to the one who asked for receipts.
	/// </summary>
	public class ReceiptHandler
	{
		readonly OnReceiptDelegate OnReceipt;

		public ReceiptHandler(OnReceiptDelegate onReceipt)
		{
			OnReceipt = onReceipt;
		}

		public void DoReceiptCallback(MTXTransactionResult result)
		{
			OnReceipt(result.Offer, result.TransactionId, result.Success, result.Error, result.Cause);
		}
	}
}
