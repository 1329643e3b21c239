/*
 * Hands gameplay and view code the visual effects and pieces it shows for special gems, power-up
 * aftermaths, the board screen and cell highlights. Most members return an IEffectPrefab, but a
 * few return a plain GameObject, an ISpawnablePiece, or only a concept id string. The methods are
 * independent getters with no shared state and no required call order, so callers can ask for any
 * one of them at any time.
 */
using Bejeweled.Content.Templating;
using UnityEngine;

namespace Bejeweled
{
    /// <summary>
    /// Generates commonly needed effect prefabs.
    /// </summary>
    public interface IEffectFactory
    {
        // Component-carrying cells, and their creation effects
        IEffectPrefab GetHyperCubeEffectPrefab();
        IEffectPrefab GetDarkCubeEffectPrefab();
        IEffectPrefab GetStarGemEffectPrefab();
        IEffectPrefab GetFlameGemEffectPrefab();
        IEffectPrefab GetHyperCubeCreationEffectPrefab();
        IEffectPrefab GetDarkCubeCreationEffectPrefab();
        IEffectPrefab GetStarGemCreationEffectPrefab();
        IEffectPrefab GetFlameGemCreationEffectPrefab();
        /// <summary>
        /// Unlike the effect getters above, these two return pieces that can be spawned onto the
        /// board rather than visual effects.
        /// </summary>
        ISpawnablePiece GetHyperCubePrefab();
        ISpawnablePiece GetDarkCubePrefab();

        // Power pieces/buffs post-use visual effects.
        IEffectPrefab GetHammerBoostEffectPrefab();
        IEffectPrefab GetButterflyEscapeEffectPrefab();
        IEffectPrefab GetScramblerViewEffectPrefab();
        IEffectPrefab GetMicroScramblerViewEffectPrefab();
        IEffectPrefab GetTimeMachineViewEffectPrefab();
        /// <summary>
        /// Returns a bare GameObject with no IEffectPrefab wrapper, as
        /// GetButterflyMagnetPiecePrefab and GetBoardScreenPrefab also do.
        /// </summary>
        GameObject GetSlingshotProjectileViewEffectPrefab();
        /// <summary>
        /// The concept-id getters here and below return a string id instead of a prefab, unlike the
        /// effect-prefab getters beside them.
        /// </summary>
        string GetBlazingSteedViewEffectPrefabConceptId();
        string GetStarwhalViewEffectPrefabConceptId();
        IEffectPrefab GetStarwhalConversionViewEffectPrefab();

        IEffectPrefab GetLastHurrahDetonationPrefab();

        // Misc
        GameObject GetButterflyMagnetPiecePrefab();
        IEffectPrefab GetMysteryGemCreationEffectPrefab();

        // Screens & Popups
        GameObject GetBoardScreenPrefab();

        string GetRainDeerViewEffectPrefabConceptId();
        IEffectPrefab GetRainGemCreationEffectPrefab();
        IEffectPrefab GetRainGemEffectPrefab();
        IEffectPrefab GetDetonatorViewEffectPrefab();
        string GetWildBullViewEffectPrefabConceptId();
        IEffectPrefab GetExplosionViewEffectPrefab();
        IEffectPrefab GetCellHighlightEffectPrefab();
        IEffectPrefab GetPhoenixDetonationEffectPrefab();
        IEffectPrefab GetPhoenixCreationEffectPrefab();
        string GetPhoenixViewEffectPrefabConceptId();
    }
}
