using Bejeweled.Persistence;
using UnityEngine;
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
			Application.Quit();
			Engine.Run(1);

			GameRun.Start(3, 0, null, folder);
			Assert.Equal(id, GamePersistableManager.PlayerID.StringValue);
			Assert.Equal(9, GamePersistableManager.Get<DDADraperData>().LevelData[0].LevelMax);
		}
	}
}
