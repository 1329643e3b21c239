/*
 * Checks charm content on a freshly started game: where a charm sits in its set, its tooltip, and
 * what awarding it does to the local profile. Every test calls GameRun.Start first, so each one
 * begins on a new data folder and no profile state carries over. The award test reads the
 * CharmAwarded event through a listener it registers itself.
 */
using Bejeweled.Content;
using Bejeweled.Events;
using Xunit;

namespace Bejeweled.Tests
{
	public class CharmTests
	{
		[Fact]
		public void ACharmKnowsItsPlaceInItsSetAndTheLastOneSaysSoInItsTooltip()
		{
			GameRun.Start();

			CharmDescription flag = StaticCharmList._4thofJuly_6_flag;
			Assert.Same(StaticCharmList._4thofJuly_1_bbq.setDescription, flag.setDescription);
			// indexInSet counts from zero: the charm whose name ends in _6 sits at 5.
			Assert.Equal(5, flag.indexInSet);
			Assert.Equal(App.Localizer.GetLocalizedString("CharmTooltipLastCharmInSet"), flag.GetTooltipText(0));
		}

		[Fact]
		public void AwardingUnlocksACharmOnceAndCountsTheRestAsDuplicates()
		{
			GameRun.Start();
			IPlayerProfile profile = App.LocalPlayer.Profile;
			CharmAwarded sent = null;
			// The listener keeps only the latest event, so each later check of sent reads the
			// award made just before it.
			App.Instance.EventManager.RegisterListenerForEvent<CharmAwarded>(e => sent = e);
			CharmDescription bbq = StaticCharmList._4thofJuly_1_bbq;
			Assert.False(profile.GetInventory().IsUnlocked(bbq));

			bbq.AwardThisCharm(1, CharmAwarded.Type.Achievement);
			Assert.True(sent.unlocked);
			Assert.True(profile.GetInventory().IsUnlocked(bbq));
			Assert.Equal(1, profile.GetCounters().GetProfileValue(Counters.CharmsCollected));
			Assert.Contains("4thofJuly_1_bbq", profile.GetRecentlyUnlockedCharms());

			// A second award of the same charm counts as a duplicate. unlocked turns false,
			// CharmsCollected stays at 1, DuplicateCharmsCollected goes to 1 and the quantity held
			// goes to 2.
			bbq.AwardThisCharm(1, CharmAwarded.Type.Achievement);
			Assert.False(sent.unlocked);
			Assert.Equal(1, profile.GetCounters().GetProfileValue(Counters.CharmsCollected));
			Assert.Equal(1, profile.GetCounters().GetProfileValue(Counters.DuplicateCharmsCollected));
			Assert.Equal(2, profile.GetInventory().QuantityInInventory(bbq));

			// A Cheat award still unlocks a new charm, but that charm is kept out of the recently
			// unlocked list.
			StaticCharmList._4thofJuly_2_unclesam.AwardThisCharm(1, CharmAwarded.Type.Cheat);
			Assert.True(sent.unlocked);
			Assert.DoesNotContain("4thofJuly_2_unclesam", profile.GetRecentlyUnlockedCharms());
		}
	}
}
