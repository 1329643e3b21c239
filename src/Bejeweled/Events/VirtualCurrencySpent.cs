namespace Bejeweled.Events
{
	// Sent when an offer has been bought with coins.
	public class VirtualCurrencySpent
	{
		public IOffer Offer;
	}
}
