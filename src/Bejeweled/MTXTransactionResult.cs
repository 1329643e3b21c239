namespace Bejeweled
{
	/// <summary>
	/// How a store transaction ended: its offer, its id, and the error and its cause where it failed.
	/// </summary>
	public class MTXTransactionResult
	{
		public readonly OfferDescription Offer;
		public readonly string TransactionId;
		public readonly bool Success;
		public readonly int Error;
		public readonly int Cause;

		public MTXTransactionResult(OfferDescription offer, string transactionId, bool success, int error, int cause)
		{
			Offer = offer;
			TransactionId = transactionId;
			Success = success;
			Error = error;
			Cause = cause;
		}
	}
}
