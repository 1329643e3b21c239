using UnityEngine;

namespace Bejeweled.Bundles
{
	// Where the game loads and unloads its concepts. App creates it: the bundles come from the asset CDN
	// when CdnURL is set, else from the local folder, through the hybrid loader (a concept that a scene's
	// HybridAssetList holds is served from there first).
	public class AssetBundleManager
	{
		// The asset CDN's address on this machine (scheme, host and port), a setting the player gives
		// (--cdn-port); null: the local loader serves the bundles.
		public static string CdnURL;

		public static AssetBundleManager Instance { get; private set; }

		private readonly IAssetLoader loader;

		public AssetBundleManager(IApplication app, GameObject host)
		{
			Instance = this;
			AssetBundleAssetLoader bundles = string.IsNullOrEmpty(CdnURL) ? (AssetBundleAssetLoader)host.AddComponent<LocalAssetBundleAssetLoader>() : host.AddComponent<RemoteAssetBundleAssetLoader>();
			bundles.Initialize(app, this, AppEnvironment.GetEnvironmentType().ToString(), Application.platform.ToString());
			loader = new HybridAssetLoader(bundles);
		}

		public bool CanDownload
		{
			get { return loader.CanDownload; }
		}

		public void PrepareLoadAsset(string conceptID)
		{
			loader.PrepareLoadAsset(conceptID);
		}

		public void LoadAsset<T>(string conceptID, AssetRequest.CompleteDelegate onComplete, AssetDowloadProgressDelegate onProgress = null) where T : Object
		{
			loader.LoadAsset<T>(conceptID, onComplete, onProgress);
		}

		public void UnloadAsset(string conceptID)
		{
			loader.UnloadAsset(conceptID);
		}

		public void UnloadAssetGroup(AssetGroup group)
		{
			foreach( string conceptID in group.GetAssetGroupConceptIds() )
			{
				loader.UnloadAsset(conceptID);
			}
		}
	}
}
