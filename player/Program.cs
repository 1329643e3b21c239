// The host's part, as the Unity player does it: create what the boot scene holds, then run the
// engine stand-in's frame loop until the game quits or the given number of frames has run.
//   dotnet run --project player -- [--frames N] [--data DIR] [--automation-port N] [--automation-ws HOST:PORT]
//     [--cloud-port N]   (starts the cloud-save stand-in on 127.0.0.1:N and saves to it)
//     [--cdn-port N]   (starts the asset CDN stand-in on 127.0.0.1:N and loads the bundles from it)
//     [--deep-link URL]   (the game is opened by that deep link, e.g. bejskies://grant?item0=Life&quantity0=1)
using System;
using UnityEngine;
using UnityEngine.StandIn;

public static class Program
{
	public static int Main(string[] args)
	{
		int frames = 0;
		int automationPort = 0;
		string automationWebSocket = null;
		string deepLink = null;
		for (int i = 0; i < args.Length; i += 2) {
			if (i + 1 == args.Length) { Console.Error.WriteLine("option " + args[i] + " needs a value"); return 2; }
			switch (args[i]) {
				case "--frames": frames = int.Parse(args[i + 1]); break;
				case "--data": Engine.PersistentDataPath = args[i + 1]; break;
				case "--automation-port": automationPort = int.Parse(args[i + 1]); break;
				case "--automation-ws": automationWebSocket = args[i + 1]; break;
				case "--cloud-port":
					Bejeweled.Persistence.EndureStorage.EndureURL = new Endure.StandIn.EndureServer(int.Parse(args[i + 1])).Url;
					break;
				case "--cdn-port":
					Bejeweled.Bundles.AssetBundleManager.CdnURL = new AssetCdn.StandIn.AssetCdnServer(int.Parse(args[i + 1]), Bejeweled.Bundles.ConceptFile.StreamingAssetsFullPath).Url;
					break;
				case "--deep-link": deepLink = args[i + 1]; break;
				default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}
		// A client drives the game, or the game downloads its bundles from the CDN: frames then take the
		// time they take on a device.
		Engine.Paced = automationPort > 0 || automationWebSocket != null || Bejeweled.Bundles.AssetBundleManager.CdnURL != null;
		Boot(automationPort, automationWebSocket);
		if (deepLink != null) ((Bejeweled.impl.PlugIns)Bejeweled.impl.PlugIns.Instance).OpenDeepLink(deepLink);
		int ran = Engine.Run(frames);
		Debug.Log("Player: " + ran + " frames run");
		return 0;
	}

	// The boot scene: the App object, with the settings the player was given, the HUD and the splash
	// that downloads the charms' art. A scene
	// that loads holds its view, when there is one named after it.
	public static void Boot(int automationPort = 0, string automationWebSocket = null)
	{
		Engine.SceneLoading += scene => Show(scene);
		GameObject app = new GameObject("App", typeof(Bejeweled.App));
		app.GetComponent<Bejeweled.App>().AutomationPort = automationPort;
		app.GetComponent<Bejeweled.App>().AutomationWebSocket = automationWebSocket;
		Show("Hud");
		Show("AllAssetDownload");
	}

	private static void Show(string view)
	{
		GameObject prefab = Resources.Load<GameObject>(view);
		if (prefab != null) UnityEngine.Object.Instantiate(prefab).name = prefab.name;
	}
}
