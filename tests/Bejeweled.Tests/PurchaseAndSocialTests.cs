using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	public class PurchaseAndSocialTests
	{
		// The billing stand-in answers unpaid: an offer for money fails (billing not available) and
		// grants nothing, and a restore finds nothing purchased.
		[Fact]
		public void PurchaseEndsUnpaidAndGrantsNothing()
		{
			GameRun.Start();
			IPlayerProfile profile = App.LocalPlayer.Profile;
			int lives = profile.GetInventory().QuantityInInventory(InventoryItems.Life);
			int failure = 0;
			bool accepted = false;
			OfferDescription[] restored = null;

			profile.PurchaseOffer(OfferDescription.FromOfferKey("LivesRefill"), o => accepted = true, (o, code) => failure = code, o => accepted = true);
			MTX.GetManager().RestorePurchases((ok, offers) => restored = offers);
			Engine.Run(3);

			Assert.Equal((int)NimbleBridge_MTXError.Code.BILLING_NOT_AVAILABLE, failure);
			Assert.False(accepted);
			Assert.Equal(lives, profile.GetInventory().QuantityInInventory(InventoryItems.Life));
			Assert.Empty(restored);
		}

		// The sign-in stand-in cancels a login: the Facebook manager reports an error, stays logged
		// out with no friends, and the save identity stays the device's.
		[Fact]
		public void FacebookLoginEndsNotLoggedIn()
		{
			GameRun.Start();
			string playerId = Persistence.GamePersistableManager.PlayerID.StringValue;
			ISocial facebook = SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook);
			SocialLoginType? change = null;
			facebook.OnSocialNetworkLoginChanged += (network, type) => change = type;

			facebook.Login();
			Engine.Run(2);

			Assert.Equal(SocialLoginType.Error, change);
			Assert.False(facebook.IsAuthenticated());
			Assert.Null(facebook.GetFriendIds());
			Assert.Equal(playerId, Persistence.GamePersistableManager.PlayerID.StringValue);
		}
	}
}
