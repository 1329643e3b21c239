/// <summary>
/// Decides how a purchase goes; its result is what IPlayerProfile.PurchaseOffer answers.
/// </summary>
public class MTXDecider
{
	public enum PurchaseResultType
	{
		Purchased,
		Failed,
		Deferred
	}
}
