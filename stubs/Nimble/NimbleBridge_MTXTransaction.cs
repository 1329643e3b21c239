// Stand-in for the Nimble SDK's Unity bridge: a purchase transaction of a catalog item, and how it
// ended.
public class NimbleBridge_MTXTransaction
{
	private readonly string transactionId;
	private readonly string itemSku;
	private readonly NimbleBridge_Error error;

	internal NimbleBridge_MTXTransaction(string transactionId, string itemSku, NimbleBridge_Error error)
	{
		this.transactionId = transactionId;
		this.itemSku = itemSku;
		this.error = error;
	}

	public string GetTransactionId()
	{
		return transactionId;
	}

	public string GetItemSku()
	{
		return itemSku;
	}

	public NimbleBridge_Error GetError()
	{
		return error;
	}
}
