using UnityEngine;
using UnityEngine.SceneManagement;
using Bejeweled.impl;
using Bejeweled.Bundles;
using Bejeweled.Platform;
using Bejeweled.Meta;
using Bejeweled.Persistence;
using Bejeweled.Sound;
using AutomationServer.Connections;
using AutomationServer.PerformanceMetrics;

namespace Bejeweled
{
	// The game's start: the one object of the boot scene. It lives across scenes, sets the game's
	// services going and goes to the first scene.
	public class App : MonoBehaviour, IApplication
	{
		public static IApplication Instance { get; private set; }
		public static ILocalizer Localizer { get; private set; }
		public static IPlatform Platform { get; private set; }
		// The once-a-second beat that timed things (temporals, crafting) run on.
		public static IHeartbeatProvider Heartbeat { get; private set; }
		public static IPlayer LocalPlayer { get; private set; }

		public static SoundManager SoundManager { get; private set; }
		// The hub of gameplay events, and the state of the game in play.
		public static IGameStateProvider GameState { get; private set; }
		// Goes between the map, the levels and the cinematics.
		public static ISceneNavigator SceneNavigator { get; private set; }

		// The automation server's port (it listens on loopback only); 0: no server.
		public int AutomationPort;

		// host:port of the automation client on this machine that the game connects out to over
		// WebSocket; empty: no connection.
		public string AutomationWebSocket;

		private IEventManager TheEventManager;
		private IPlugIns ThePlugIns;
		private ILuckModifier TheLuckModifier;
		private bool Initialized;

		IEventManager IApplication.EventManager { get { return TheEventManager; } }
		IPlugIns IApplication.PlugIns { get { return ThePlugIns; } }
		ILocalizer IApplication.Localizer { get { return Localizer; } }
		IPlatform IApplication.Platform { get { return Platform; } }
		IPlayer IApplication.LocalPlayer { get { return LocalPlayer; } }
		ILuckModifier IApplication.LuckModifier { get { return TheLuckModifier; } }
		bool IApplication.IsInitialized { get { return Initialized; } }

		private void Awake()
		{
			if (Instance != null) {
				Destroy(gameObject);
				return;
			}
			Instance = this;
			DontDestroyOnLoad(gameObject);

			TheEventManager = new EventManager();
			ThePlugIns = new PlugIns();
			Platform = new DevicePlatform();
			UnityPlatform.SyneRenUnityPlatform unityPlatform = UnityPlatform.StaticUnityPlatform.Get();
			unityPlatform.Initialize();
			unityPlatform.InitializeSupersonic();
			gameObject.AddComponent<DraperManager>();
			Debug.Log("App: platform started (" + unityPlatform.GetPlatformString() + "), ads (Draper placements, IronSource rewarded videos)");
			Localizer = new Localization.Localizer(ThePlugIns);
			Heartbeat = gameObject.AddComponent<Heartbeat>();
			GameState = new GameStateProvider();
			SceneNavigator = new impl.Proto.Constellations.ConstellationsSceneNavigator();
			Debug.Log("App: event manager started");
			new AssetBundleManager(this, gameObject);
			Debug.Log("App: asset bundles from " + (AssetBundleManager.CdnURL ?? "the local folder"));
			SoundManager = new SoundManager(new WwiseSoundEngine());
			Debug.Log("App: sound manager started (Wwise)");
			gameObject.AddComponent<Bejeweled.Persistence.GamePersistableManager>();
			LoadLocalPlayer();
			MTX.GetManager();
			Debug.Log("App: store started (Nimble MTX)");
			SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook).Initialize();
			Debug.Log("App: social network started (Facebook)");
		}

		// The local player with its saved profile and the metagame over the game state (the
		// constellations' profile and metagame); the player's luck moves towards 0 with each win and
		// towards 1000 with each loss.
		private void LoadLocalPlayer()
		{
			var profile = new Meta.Proto.Constellations.ConstellationsPlayerProfile(Heartbeat);
			Metagame metagame = new Meta.Proto.Constellations.ConstellationsMetagame(GameState, profile, new CraftingLaboratory(Heartbeat), Platform, TheEventManager, Resources.Load<Content.MetagameDescription>("Metagame"));
			LocalPlayer = new LocalPlayer(metagame, profile);
			TheLuckModifier = new Meta.impl.LuckModifier(profile.ProfileData, GameState, 0f, 1000f, 0.25f);
			metagame.PostInit();
			new AchievementTracker(profile, TheEventManager);
			ServerSideTunablesManager.Instance.RegisterVariableInjector(new LevelDescriptionVariableInjector("sslevel", metagame.MainCampaign));
			new Crafting.CraftingNotifications(metagame.CraftingLabs());
			Debug.Log("App: player " + GamePersistableManager.PlayerID.StringValue + " loaded, " + profile.GetLevelProgress().data.ScoreData.Count + " levels played");
		}

		private void Start()
		{
			Initialized = true;
			StartAutomation();
			// The boot scene's splash, when it holds one, has the charms' art downloaded before the game goes on.
			AllAssetDownloadController splash = FindObjectOfType<AllAssetDownloadController>();
			if (splash != null) splash.OnComplete += LoadFirstScene; else LoadFirstScene();
		}

		// A player who has won no level begins with the intro, which leads to the campaign's first level; others with the saga map.
		private void LoadFirstScene()
		{
			bool newPlayer = LocalPlayer.Profile.GetLevelProgress().GetHighestLevelCompleted() < 0;
			string map = ((impl.Proto.Constellations.ConstellationsSceneNavigator)SceneNavigator).LevelSelectSceneName;
			Debug.Log("App: initialized, loading " + (newPlayer ? "the intro" : map));
			if (newPlayer) SceneNavigator.GoToCinematic(Cinematic.IntroPage1); else SceneManager.LoadScene(map);
		}

		// The automation connections that drive the game from outside, when they are set; the
		// performance metrics cheat comes with them.
		private void StartAutomation()
		{
			if (AutomationPort > 0) {
				IAutomationConnection server = new AutomationServerController();
				server.Initialize(AutomationPort);
				server.StartConnection();
				Debug.Log("App: automation server on 127.0.0.1:" + AutomationPort);
			}
			if (!string.IsNullOrEmpty(AutomationWebSocket)) {
				int colon = AutomationWebSocket.LastIndexOf(':');
				AutomationWebSocketClientController client = gameObject.AddComponent<AutomationWebSocketClientController>();
				client.Initialize(int.Parse(AutomationWebSocket.Substring(colon + 1)));
				GetComponent<AutomationWebSocketClient>().Url = "ws://" + AutomationWebSocket.Substring(0, colon);
				client.StartConnection();
				Debug.Log("App: automation WebSocket client to ws://" + AutomationWebSocket);
			}
			if (AutomationPort > 0 || !string.IsNullOrEmpty(AutomationWebSocket)) {
				gameObject.AddComponent<PerformanceMetricsDisplay>();
			}
		}

		private void OnDestroy()
		{
			if (ReferenceEquals(Instance, this)) {
				Instance = null;
			}
		}
	}
}
