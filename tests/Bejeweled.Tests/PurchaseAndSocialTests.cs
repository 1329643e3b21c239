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

		// The map's coin button opens the coin store; its coin pack's buy button ends in the store's
		// failure dialog and grants no coins.
		[Fact]
		public void TheCoinStoresCoinPackEndsUnpaid()
		{
			using (AutomatedGame game = new AutomatedGame())
			{
				App.SceneNavigator.GoToMap();
				Engine.Run(30);
				int coins = App.LocalPlayer.Profile.GetInventory().QuantityInInventory(Currencies.Gold);

				Assert.Equal("Pass", game.Tap("StoreButton"));
				Engine.Run(2);
				Assert.Equal("Pass", game.Tap("BuyCoinPack"));
				Engine.Run(3);

				StoreConfirmationDialog answer = UnityEngine.Object.FindObjectOfType<StoreConfirmationDialog>();
				Assert.NotEqual(App.Localizer.GetLocalizedString("StoreConfirmationSuccess"), answer.DescriptionLabel.text);
				Assert.Equal(coins, App.LocalPlayer.Profile.GetInventory().QuantityInInventory(Currencies.Gold));
			}
		}
	}
}
