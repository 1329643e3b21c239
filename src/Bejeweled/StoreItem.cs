namespace Bejeweled
{
	/// <summary>
	/// An entry of the store: the offer it sells, named by the offer's key.
	/// </summary>
	public class StoreItem
	{
		public OfferDescription offer;

		public static StoreItem FromString(string offerKey)
		{
			OfferDescription offer = OfferDescription.FromOfferKey(offerKey);
			return offer == null ? null : new StoreItem { offer = offer };
		}
	}
}
