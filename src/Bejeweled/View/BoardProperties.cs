/*
 * Holds the board view's tuning values, effect prefabs and materials in one scene component,
 * reachable through the static Instance that Awake sets and OnDestroy clears. Awake also turns
 * three inspector lists of descriptor pairs into dictionaries, and the lookup methods read only
 * those dictionaries. For that reason, color and prefab lookups work only after Awake has run, and
 * later edits to the lists are not seen. ColorFromDescriptor falls back to white, and the two
 * prefab lookups fall back to null, for a null or unknown descriptor. This class reads no other
 * field itself; the rest are stored inspector values.
 */
using Bejeweled.Content;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Bejeweled.Model;
using Bejeweled.Cheats;

namespace Bejeweled.View
{
    public class BoardProperties : MonoBehaviour
    {
        /// <summary>
        /// Marked serializable so Unity can edit and save each entry inside the
        /// ShrinkCascadeConfigs array.
        /// </summary>
        [Serializable]
        public class ShrinkDescription
        {
            public float Duration;
            public AnimationCurve Curve;
        }

        /// <summary>
        /// Set in Awake and cleared in OnDestroy. With several instances the last one to wake wins,
        /// and destroying any of them clears it.
        /// </summary>
        public static BoardProperties Instance { get; private set; }
        /// <summary>
        /// Returns the same value as Instance, which is null before the first Awake and after
        /// OnDestroy.
        /// </summary>
        public static BoardProperties InstanceOrNull { get { return Instance; } }

        //
        // constants
        //

        public float SwapSpeed = 3.5f;

        public AnimationCurve SwapScale;

        /// <summary>
        /// Like the other tuning values in this class, these drop settings carry inspector defaults
        /// and are not read anywhere in this class.
        /// </summary>
        public float DropGravity = 25.0f;
        public float DropRubberband = 3.0f;
        public float DropMaxRandomDelay = 0.1f;

        public float ScrambleTime = 0.5f;

        public float HintDelayTime = 6.0f;

        public float SpawnDelay = 0.62f;

        public float CombineDuration = 0.3f;

        public float CurrentMoveDuration = 0.4f;
        public float GlacierMoveDuration = 0.4f;

        public ShrinkDescription[] ShrinkCascadeConfigs;

        public float LastHurrahZoomBorder = 1.0f;

        public float SlingshotInitialSpeed = 12.5f;
        public float SlingshotImpactFalloff = 0.87f;
        public float SlingshotCameraKick = 0.1f;
        public float SlingshotCameraShake = 0.2f;
        public float SlingshotCameraShakeDuration = 0.5f;

        public float AlchemySpreadSpeed = 0.25f;

        public float FunOMeterRate = 1.0f;

        public GameObject[] CheatButtonSpawns;

        public GameObject GoalEffect;

        public GameObject FlameEffect;
        public GameObject RainEffect;
        public GameObject StarEffect;
        public GameObject HyperCubeEffect;
        public GameObject DarkCubeEffect;
        public GameObject PhoenixGemEffect;

        /// <summary>
        /// The _Low fields mirror the effect slots above one for one by name; this class does not
        /// choose between the two sets.
        /// </summary>
        public GameObject FlameEffect_Low;
        public GameObject RainEffect_Low;
        public GameObject StarEffect_Low;
        public GameObject HyperCubeEffect_Low;
        public GameObject DarkCubeEffect_Low;
        public GameObject PhoenixGemEffect_Low;

        public GameObject MoustacheEffect;
        public GameObject MoustacheEffect_Low;

        public GameObject HintPrefab;

        public GameObject LastHurrahSequencePrefab;

        public GameObject HyperCubePrefab;
        public GameObject DarkCubePrefab;

        public GameObject HyperCubePrefab_Low;
        public GameObject DarkCubePrefab_Low;

        public GameObject EmptyCellPrefab;
        public GameObject AccordionCellPrefab;
        public GameObject MultiSelectPrefab;

        public GameObject CocoonPrefab;

        public ViewEffect
            HyperCubeDetonationEffect, DarkCubeDetonationEffect,
            FlameGemDetonationEffect, RainGemDetonationEffect, StarGemDetonationEffect,
            LastHurrahDetonationEffect, PhoenixGemDetonationEffect;

        public ViewEffect
            HyperCubeDetonationEffect_Low, DarkCubeDetonationEffect_Low,
            FlameGemDetonationEffect_Low, RainGemDetonationEffect_Low, StarGemDetonationEffect_Low,
            PhoenixGemDetonationEffect_Low;

        public ViewEffect
            HyperCubeCreationEffect, DarkCubeCreationEffect,
            FlameGemCreationEffect, StarGemCreationEffect, RainGemCreationEffect,
            PhoenixGemCreationEffect;

        public ViewEffect
            HyperCubeCreationEffect_Low, DarkCubeCreationEffect_Low,
            FlameGemCreationEffect_Low, StarGemCreationEffect_Low, RainGemCreationEffect_Low,
            PhoenixGemCreationEffect_Low;

        public ViewEffect
            RocketEffectPrefab,
            HammerBoostEffect,
            ButterflyEscapeEffect;

        public GameObject
            ButterflyEscapeIndicatorEffect;

        public ViewEffect
            ScramblerViewEffect,
            MicroScramblerViewEffect,
            TimeMachineViewEffect,
            StarwhalConversionViewEffect;

        //used in the butterfly capture minigame
        public GameObject ButterflyMagnetEffect;

        public GameObject ButterflyMagnetPieceEffect;

        public ViewEffect
            MysteryGemCreationEffect,
            MysteryGemCreationEffect_Low;

        public GameObject BoardScreen; // for fades to black (destroyed from within the prefab itself)

        public ViewEffect RainDeerViewEffect;

        public ViewEffect
            DetonatorViewEffect,
            DetonatorViewEffect_Low,
            ExplosionViewEffect,
            ExplosionViewEffect_Low;

        public ViewEffect CellHighlightEffect;

        //
        // material
        //

        public Material
            SpriteBlackAndWhiteMaterial,
            SpriteFullColorMaterial;

        public Material[] NormalCellBackgrounds;
        public Material[] ShuffleCellBackgrounds;
        public Material[] GroupCellBackgrounds;
        public Material[] CraftingCellBackgrounds;
        public Material[] AccordionBackgrounds;

        public GameObject[] AlchemyStatePrefab;

        public Material NormalCellOutline;
        public Material ShuffleCellOutline;
        public Material GroupCellOutline;
        public Material WarningCellOutline;

        public Model.MoveChooser.Mode HintPicker;

        public GameObject BorderCanvasPrefab;

        public bool muteAllAudio = false; // enable this if you want to mute the game audio for screen recording

        public GameObject SlingshotProjectileEffect;

        public TeleportParameters teleportParameters;

        // The color and gem prefabs for the commandblock highlights.
        [Serializable]
        public class DescriptorColorPair
        {
            public Descriptor TheDescriptor;
            public Color TheColor;
        }

        [Serializable]
        public class DescriptorGemPair
        {
            public Descriptor TheDescriptor;
            public GameObject TheGameObject;
        }

        public Descriptor BombDamageDescriptor;

        /// <summary>
        /// Copied into ColorMap once in Awake; edits to this list afterwards do not reach the
        /// lookups.
        /// </summary>
        public List<DescriptorColorPair> DescriptorColors;
        /// <summary>
        /// Keyed by descriptor, filled only in Awake, and read by ColorFromDescriptor.
        /// </summary>
        protected Dictionary<Descriptor, Color> ColorMap;

        /// <summary>
        /// Source for BaseGemMap, copied into it once in Awake.
        /// </summary>
        public List<DescriptorGemPair> DescriptorBaseGems;
        protected Dictionary<Descriptor, GameObject> BaseGemMap;

        /// <summary>
        /// Source for ButterflyGemMap, copied into it once in Awake.
        /// </summary>
        public List<DescriptorGemPair> DescriptorButterflyGems;
        protected Dictionary<Descriptor, GameObject> ButterflyGemMap;

        public List<Descriptor> DefaultNoScrambleList;

        public bool ButterfliesInvisibleInTeleporter;

        public Cheats.CheatItem WinGameCheat;

        public float MoveThreshold = 15.0f; // px

        public float DoubleTapTimeout = 0.3f;
        public float DoubleTapDistanceOut = 30.0f;

        public float HoldTimeout = 0.75f;
        public float HoldDistanceOut = 50.0f;

        public int ScoreBumpForMovesRemaining = 250;
        public int ScoreBumpForSecondsRemaining = 50;

        public bool BoardWidthForCamera = true;

        public CurrentShuffleVisualization CurrentVisualization;

        public Selector GemSelector;


        /// <summary>
        /// Instance is assigned before the maps are built. The three maps are created here rather
        /// than at their declarations, so all of them stay null until this runs.
        /// </summary>
        void Awake()
        {
            Instance = this;

            if (GenericContentMap<Descriptors, DescriptorList, Descriptor>.Instance == null)
            {
                // Make sure we instantiate the content referenced by the board properties.
                // (Analytics wants to access the content too early.)
            }

            // Populate the color map.
            ColorMap = new Dictionary<Descriptor, Color>();

            foreach (DescriptorColorPair pair in DescriptorColors)
            {
                // The indexer overwrites a repeated key instead of throwing. If a descriptor
                // appears twice, for example with red and then blue, the map keeps blue.
                ColorMap[pair.TheDescriptor] = pair.TheColor;
            }

            // Populat the Base Gem map.
            BaseGemMap = new Dictionary<Descriptor, GameObject>();

            foreach (DescriptorGemPair pair in DescriptorBaseGems)
            {
                // Duplicate descriptors resolve the same way: the later prefab wins.
                BaseGemMap[pair.TheDescriptor] = pair.TheGameObject;
            }

            // Populat the Butterfly Gem map.
            ButterflyGemMap = new Dictionary<Descriptor, GameObject>();

            foreach (DescriptorGemPair pair in DescriptorButterflyGems)
            {
                // The same last-entry-wins rule holds for butterfly prefabs.
                ButterflyGemMap[pair.TheDescriptor] = pair.TheGameObject;
            }
        }

        void OnDestroy()
        {
            Instance = null;
        }

        void Start()
        {
        }

        /// <summary>
        /// Returns white for a null descriptor or one absent from DescriptorColors, and the mapped
        /// color otherwise.
        /// </summary>
        public Color ColorFromDescriptor(Descriptor descriptor)
        {
            // Default to "normal gem".
            Color color = Color.white;

            if (descriptor != null)
            {
                // Try to lookup the color.
                Color found;
                // TryGetValue avoids an exception for a descriptor with no entry and leaves the
                // white default in place.
                if (ColorMap.TryGetValue(descriptor, out found))
                {
                    color = found;
                }
            }

            return color;
        }

        /// <summary>
        /// Returns null for a null descriptor, for an unmapped one, or for an entry whose prefab
        /// field was left empty, so a null result does not tell these cases apart.
        /// </summary>
        public GameObject BaseGemPrefabFromDescriptor(Descriptor descriptor)
        {
            GameObject prefab = null;

            if (descriptor != null)
            {
                // Try to lookup the prefab.
                BaseGemMap.TryGetValue(descriptor, out prefab);
            }

            // On a miss, TryGetValue writes the default, null, into prefab, so the null-descriptor
            // path and the miss both return null.
            return prefab;
        }

        /// <summary>
        /// Follows the same rules as BaseGemPrefabFromDescriptor, using the map built from
        /// DescriptorButterflyGems.
        /// </summary>
        public GameObject ButterflyPrefabFromDescriptor(Descriptor descriptor)
        {
            GameObject prefab = null;

            if (descriptor != null)
            {
                // Try to lookup the prefab.
                ButterflyGemMap.TryGetValue(descriptor, out prefab);
            }

            return prefab;
        }
    }
}
