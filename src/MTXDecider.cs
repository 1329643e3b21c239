/// <summary>
/// Decides how a purchase goes; its result is what IPlayerProfile.PurchaseOffer answers.
/// </summary>
public class MTXDecider
{
	private static readonly MTXDecider Instance = new MTXDecider();

	public static MTXDecider GetInstance()
	{
		return Instance;
	}

	// Purchases go through the store: there is no fake purchase loop.
	public bool IsFakePurchaseLoopEnabled()
	{
		return false;
	}

	public enum PurchaseResultType
	{
		Purchased,
		Failed,
		Deferred
	}
}
