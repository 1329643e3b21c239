using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The effects the board's commands show: the board properties' prefabs (the level scene's); the
	/// super boosts' effects are asset bundle concepts, named after them.
	/// </summary>
	public class EffectFactory : IEffectFactory
	{
		private readonly BoardProperties P;

		public EffectFactory(BoardProperties properties)
		{
			P = properties;
		}

		private static T Get<T>(GameObject prefab) where T : class { return prefab != null ? prefab.GetComponent<T>() : null; }

		public IEffectPrefab GetHyperCubeEffectPrefab() { return P.HyperCubeDetonationEffect; }
		public IEffectPrefab GetDarkCubeEffectPrefab() { return P.DarkCubeDetonationEffect; }
		public IEffectPrefab GetStarGemEffectPrefab() { return P.StarGemDetonationEffect; }
		public IEffectPrefab GetFlameGemEffectPrefab() { return P.FlameGemDetonationEffect; }
		public IEffectPrefab GetHyperCubeCreationEffectPrefab() { return P.HyperCubeCreationEffect; }
		public IEffectPrefab GetDarkCubeCreationEffectPrefab() { return P.DarkCubeCreationEffect; }
		public IEffectPrefab GetStarGemCreationEffectPrefab() { return P.StarGemCreationEffect; }
		public IEffectPrefab GetFlameGemCreationEffectPrefab() { return P.FlameGemCreationEffect; }
		public ISpawnablePiece GetHyperCubePrefab() { return Get<ISpawnablePiece>(P.HyperCubePrefab); }
		public ISpawnablePiece GetDarkCubePrefab() { return Get<ISpawnablePiece>(P.DarkCubePrefab); }
		public IEffectPrefab GetHammerBoostEffectPrefab() { return P.HammerBoostEffect; }
		public IEffectPrefab GetButterflyEscapeEffectPrefab() { return P.ButterflyEscapeEffect; }
		public IEffectPrefab GetScramblerViewEffectPrefab() { return P.ScramblerViewEffect; }
		public IEffectPrefab GetMicroScramblerViewEffectPrefab() { return P.MicroScramblerViewEffect; }
		public IEffectPrefab GetTimeMachineViewEffectPrefab() { return P.TimeMachineViewEffect; }
		public GameObject GetSlingshotProjectileViewEffectPrefab() { return P.SlingshotProjectileEffect; }
		public string GetBlazingSteedViewEffectPrefabConceptId() { return "BlazingSteedViewEffect"; }
		public string GetStarwhalViewEffectPrefabConceptId() { return "StarwhalViewEffect"; }
		public IEffectPrefab GetStarwhalConversionViewEffectPrefab() { return P.StarwhalConversionViewEffect; }
		public IEffectPrefab GetLastHurrahDetonationPrefab() { return P.LastHurrahDetonationEffect; }
		public GameObject GetButterflyMagnetPiecePrefab() { return P.ButterflyMagnetPieceEffect; }
		public IEffectPrefab GetMysteryGemCreationEffectPrefab() { return P.MysteryGemCreationEffect; }
		public GameObject GetBoardScreenPrefab() { return P.BoardScreen; }
		public string GetRainDeerViewEffectPrefabConceptId() { return "RainDeerViewEffect"; }
		public IEffectPrefab GetRainGemCreationEffectPrefab() { return P.RainGemCreationEffect; }
		public IEffectPrefab GetRainGemEffectPrefab() { return P.RainGemDetonationEffect; }
		public IEffectPrefab GetDetonatorViewEffectPrefab() { return P.DetonatorViewEffect; }
		public string GetWildBullViewEffectPrefabConceptId() { return "WildBullViewEffect"; }
		public IEffectPrefab GetExplosionViewEffectPrefab() { return P.ExplosionViewEffect; }
		public IEffectPrefab GetCellHighlightEffectPrefab() { return P.CellHighlightEffect; }
		public IEffectPrefab GetPhoenixDetonationEffectPrefab() { return P.PhoenixGemDetonationEffect; }
		public IEffectPrefab GetPhoenixCreationEffectPrefab() { return P.PhoenixGemCreationEffect; }
		public string GetPhoenixViewEffectPrefabConceptId() { return "PhoenixViewEffect"; }
	}
}
