using System;
using System.IO;
using Bejeweled.Persistence;
using Bejeweled.Platform;
using Endure.StandIn;
using UnityEngine.StandIn;
using Xunit;

namespace Bejeweled.Tests
{
	public class PersistenceTests
	{
		private static DDADraperData.DDADraperLevelData Level(int max)
		{
			return new DDADraperData.DDADraperLevelData { LevelMin = 1, LevelMax = max };
		}

		[Fact]
		public void SavedDataAndTheSaveIdentitySurviveARestartOnTheSameDataFolder()
		{
			GameRun.Start();
			string folder = Engine.PersistentDataPath, id = GamePersistableManager.PlayerID.StringValue;
			DDADraperData dda = GamePersistableManager.Get<DDADraperData>();
			dda.LevelData.Add(Level(9));
			dda.OnDataChanged();
			App.LocalPlayer.Profile.GetCounters().Increment(Counters.LevelsBeat, 2);
			GameRun.Restart();

			Assert.Equal(id, GamePersistableManager.PlayerID.StringValue);
			Assert.Equal(9, GamePersistableManager.Get<DDADraperData>().LevelData[0].LevelMax);
			// A counter's profile value is kept; its value for the app's session starts again.
			Assert.Equal(2, App.LocalPlayer.Profile.GetCounters().GetProfileValue(Counters.LevelsBeat));
			Assert.Equal(0, App.LocalPlayer.Profile.GetCounters().GetAppSessionValue(Counters.LevelsBeat));

			// A save that does not read gives fresh data.
			File.WriteAllText(Path.Combine(folder, "DDADraperDatalocal.txt"), "newjson{\"LevelData\":");
			GameRun.Start(3, 0, null, folder);
			Assert.Empty(GamePersistableManager.Get<DDADraperData>().LevelData);
		}
	
		[Fact]
		public void ASaveToTheCloudMeetingAnotherDevicesSaveIsResolvedAsTheTypeSays()
		{
			using (EndureServer server = new EndureServer(AutomatedGame.FreePort())) {
				GameRun.Start(3, 0, null, null, server.Url);
				DDADraperData dda = Change<DDADraperData>(d => d.LevelData.Add(Level(5)));
				PartnerAffiliationData partners = Change<PartnerAffiliationData>(p => p.affiliations["a"] = true);
				LevelProgressData progress = Change<LevelProgressData>(p => { p.HighestLevelCompleted = 4; p.LastDailyChallengePlayDate = DaysAgo(2); p.CurrentDailyChallengeAttempts = 3; });
				GamePersistableManager.ChangeID("player-1");
				GameRun.RunUntil(() => !dda.IsDirty(SaveType.Network) && !partners.IsDirty(SaveType.Network) && !progress.IsDirty(SaveType.Network));

				// Another device with its own data logs in to the same account: the server's DDA data wins,
				// the affiliations are joined, the highest level completed is the higher one.
				GameRun.Start(3, 0, null, null, server.Url);
				dda = Change<DDADraperData>(d => d.LevelData.Add(Level(7)));
				partners = Change<PartnerAffiliationData>(p => p.affiliations["b"] = false);
				progress = Change<LevelProgressData>(p => { p.HighestLevelCompleted = 2; p.LastDailyChallengePlayDate = DaysAgo(1); p.CurrentDailyChallengeAttempts = 2; });
				GamePersistableManager.ChangeID("player-1");
				GameRun.RunUntil(() => !dda.IsDirty(SaveType.Network) && !partners.IsDirty(SaveType.Network) && !progress.IsDirty(SaveType.Network));
				Assert.Equal(5, dda.LevelData[0].LevelMax);
				Assert.Single(dda.LevelData);
				Assert.True(partners.affiliations["a"]);
				Assert.False(partners.affiliations["b"]);
				Assert.Equal(4, progress.HighestLevelCompleted);
				// Daily challenge attempts from two earlier days start again.
				Assert.Equal(0, progress.CurrentDailyChallengeAttempts);

				// A third device with nothing saved yet loads the account's data from the server.
				GameRun.Start(3, 0, null, null, server.Url);
				GamePersistableManager.ChangeID("player-1");
				partners = GamePersistableManager.Get<PartnerAffiliationData>();
				GameRun.RunUntil(() => partners.affiliations.Count == 2);
			}
		}

		private static long DaysAgo(int days)
		{
			return TimeOfDayClock.ToUnixTime(App.Instance.Platform.TimeOfDayClock.CurrentTime.AddDays(-days));
		}

		private static T Change<T>(Action<T> change) where T : class, IPersistable, new()
		{
			T data = GamePersistableManager.Get<T>();
			change(data);
			data.OnDataChanged();
			return data;
		}

	}
}
