using Bejeweled.Crafting;
using Xunit;

namespace Bejeweled.Tests
{
	public class AdsAndPlatformTests
	{
		// A craft hurried to its end cancels the reminders its start scheduled and schedules none.
		[Fact]
		public void AHurriedCraftCancelsTheNotificationsItsStartScheduled()
		{
			GameRun.Start();
			ICraftLab lab = App.LocalPlayer.Metagame.CraftingLabs().FindFreeLab();
			lab.BeginCrafting(Recipes.Hammer, false);

			lab.Hurry(false);
			Assert.Empty(App.Platform.LocalNotifications.GetAllScheduledLocalNotifications());
		}
	}
}
