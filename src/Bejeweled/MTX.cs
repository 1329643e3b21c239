using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// The game's store for money: one manager over the platform's billing, made on first use with the
	/// offers of the content.
	/// </summary>
	public static class MTX
	{
		static MobileMTXManager Manager;

		public static IMTX GetManager()
		{
			if (Manager == null)
			{
				GameObject mtx = new GameObject("MTX");
				Object.DontDestroyOnLoad(mtx);
				Manager = mtx.AddComponent<MobileMTXManager>();
				OfferDescription[] offers = OfferDescription.Offers.All.Items().ToArray();
				Manager.InitializeOfferItems(ref offers);
			}
			return Manager;
		}
	}
}
