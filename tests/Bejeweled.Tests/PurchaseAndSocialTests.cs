using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	public class PurchaseAndSocialTests
	{
		// The billing stand-in answers unpaid: an offer for money fails (billing not available) and
		// grants nothing.
		[Fact]
		public void PurchaseEndsUnpaidAndGrantsNothing()
		{
			GameRun.Start();
			IPlayerProfile profile = App.LocalPlayer.Profile;
			int lives = profile.GetInventory().QuantityInInventory(InventoryItems.Life);
			int failure = 0;
			bool accepted = false;

			profile.PurchaseOffer(OfferDescription.FromOfferKey("LivesRefill"), o => accepted = true, (o, code) => failure = code, o => accepted = true);
			Engine.Run(3);

			Assert.Equal((int)NimbleBridge_MTXError.Code.BILLING_NOT_AVAILABLE, failure);
			Assert.False(accepted);
			Assert.Equal(lives, profile.GetInventory().QuantityInInventory(InventoryItems.Life));
		}
	}
}
