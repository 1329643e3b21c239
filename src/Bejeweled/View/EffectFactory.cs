/*
 * Answers the board's requests for effects and pieces from one BoardProperties given at
 * construction. Most getters hand back a property field as it is. The two cube piece getters pull
 * an ISpawnablePiece component off a GameObject field. The boosts that have a concept id get a
 * fixed string instead of a prefab, and nothing here looks that string up.
 */
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The effects the board's commands show: the board properties' prefabs (the level scene's); the
	/// super boosts' effects are asset bundle concepts, named after them.
	/// </summary>
	public class EffectFactory : IEffectFactory
	{
		/// <summary>
		/// Every getter reads this on each call instead of caching a value, so no getter has a
		/// result of its own before it is called.
		/// </summary>
		private readonly BoardProperties Properties;

		/// <summary>
		/// The argument is stored without a null check, and each getter dereferences it when
		/// called.
		/// </summary>
		public EffectFactory(BoardProperties properties)
		{
			Properties = properties;
		}

		/// <summary>
		/// Returns the prefab's component of type T, or null when the prefab reference is null; the
		/// class constraint is what allows the null branch. The != is Unity's overloaded equality,
		/// so a destroyed object counts as null too.
		/// </summary>
		private static T Get<T>(GameObject prefab) where T : class { return prefab != null ? prefab.GetComponent<T>() : null; }

		/// <summary>
		/// The detonation and creation getters return the IEffectPrefab field directly; an
		/// unassigned field comes back as null and nothing here puts a default in its place.
		/// </summary>
		public IEffectPrefab GetHyperCubeEffectPrefab() { return Properties.HyperCubeDetonationEffect; }
		public IEffectPrefab GetDarkCubeEffectPrefab() { return Properties.DarkCubeDetonationEffect; }
		public IEffectPrefab GetStarGemEffectPrefab() { return Properties.StarGemDetonationEffect; }
		public IEffectPrefab GetFlameGemEffectPrefab() { return Properties.FlameGemDetonationEffect; }
		public IEffectPrefab GetHyperCubeCreationEffectPrefab() { return Properties.HyperCubeCreationEffect; }
		public IEffectPrefab GetDarkCubeCreationEffectPrefab() { return Properties.DarkCubeCreationEffect; }
		public IEffectPrefab GetStarGemCreationEffectPrefab() { return Properties.StarGemCreationEffect; }
		public IEffectPrefab GetFlameGemCreationEffectPrefab() { return Properties.FlameGemCreationEffect; }
		/// <summary>
		/// Unlike the effect getters, the piece fields hold a GameObject, so Get is needed to reach
		/// the ISpawnablePiece on it; a cube prefab without such a component yields null.
		/// </summary>
		public ISpawnablePiece GetHyperCubePrefab() { return Get<ISpawnablePiece>(Properties.HyperCubePrefab); }
		public ISpawnablePiece GetDarkCubePrefab() { return Get<ISpawnablePiece>(Properties.DarkCubePrefab); }
		public IEffectPrefab GetHammerBoostEffectPrefab() { return Properties.HammerBoostEffect; }
		public IEffectPrefab GetButterflyEscapeEffectPrefab() { return Properties.ButterflyEscapeEffect; }
		public IEffectPrefab GetScramblerViewEffectPrefab() { return Properties.ScramblerViewEffect; }
		public IEffectPrefab GetMicroScramblerViewEffectPrefab() { return Properties.MicroScramblerViewEffect; }
		public IEffectPrefab GetTimeMachineViewEffectPrefab() { return Properties.TimeMachineViewEffect; }
		/// <summary>
		/// Returns the raw GameObject rather than an IEffectPrefab; no component lookup happens.
		/// </summary>
		public GameObject GetSlingshotProjectileViewEffectPrefab() { return Properties.SlingshotProjectileEffect; }
		/// <summary>
		/// A fixed id string in place of a prefab; Properties is not consulted.
		/// </summary>
		public string GetBlazingSteedViewEffectPrefabConceptId() { return "BlazingSteedViewEffect"; }
		public string GetStarwhalViewEffectPrefabConceptId() { return "StarwhalViewEffect"; }
		public IEffectPrefab GetStarwhalConversionViewEffectPrefab() { return Properties.StarwhalConversionViewEffect; }
		public IEffectPrefab GetLastHurrahDetonationPrefab() { return Properties.LastHurrahDetonationEffect; }
		/// <summary>
		/// Another raw GameObject field, returned without a component lookup.
		/// </summary>
		public GameObject GetButterflyMagnetPiecePrefab() { return Properties.ButterflyMagnetPieceEffect; }
		public IEffectPrefab GetMysteryGemCreationEffectPrefab() { return Properties.MysteryGemCreationEffect; }
		/// <summary>
		/// The board screen is returned as a GameObject, unlike the effect getters.
		/// </summary>
		public GameObject GetBoardScreenPrefab() { return Properties.BoardScreen; }
		public string GetRainDeerViewEffectPrefabConceptId() { return "RainDeerViewEffect"; }
		public IEffectPrefab GetRainGemCreationEffectPrefab() { return Properties.RainGemCreationEffect; }
		public IEffectPrefab GetRainGemEffectPrefab() { return Properties.RainGemDetonationEffect; }
		public IEffectPrefab GetDetonatorViewEffectPrefab() { return Properties.DetonatorViewEffect; }
		public string GetWildBullViewEffectPrefabConceptId() { return "WildBullViewEffect"; }
		public IEffectPrefab GetExplosionViewEffectPrefab() { return Properties.ExplosionViewEffect; }
		public IEffectPrefab GetCellHighlightEffectPrefab() { return Properties.CellHighlightEffect; }
		public IEffectPrefab GetPhoenixDetonationEffectPrefab() { return Properties.PhoenixGemDetonationEffect; }
		public IEffectPrefab GetPhoenixCreationEffectPrefab() { return Properties.PhoenixGemCreationEffect; }
		public string GetPhoenixViewEffectPrefabConceptId() { return "PhoenixViewEffect"; }
	}
}
