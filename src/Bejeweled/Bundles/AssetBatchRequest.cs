using System;

namespace Bejeweled.Bundles
{
	// All the assets of a concept asked for at once: it reports its bundle's progress, and loads them once
	// the bundle is in; a failed bundle completes it with none.
	public class AssetBatchRequest : IAssetRequest
	{
		public delegate void CompleteDelegate(string conceptId, UnityEngine.Object[] assets);

		public readonly string ConceptID;
		public CompleteDelegate OnComplete;
		public AssetDowloadProgressDelegate OnProgress;
		private readonly Asset[] assets;
		private readonly Type type;

		public AssetBatchRequest(string conceptID, Asset[] assets, Type type, CompleteDelegate onComplete, AssetDowloadProgressDelegate onProgress)
		{
			ConceptID = conceptID;
			this.assets = assets;
			this.type = type;
			OnComplete = onComplete;
			OnProgress = onProgress;
		}

		public void RegisterToBundleRequest(BundleRequest bundleRequest)
		{
			bundleRequest.AddListener(OnBundleProgress, OnBundleComplete);
		}

		private void OnBundleProgress(string bundleName, float progress)
		{
			if( OnProgress != null )
			{
				OnProgress(ConceptID, progress);
			}
		}

		private void OnBundleComplete(string bundleName, IBundle bundle)
		{
			UnityEngine.Object[] loaded = new UnityEngine.Object[bundle == null ? 0 : assets.Length];
			for( int i = 0; i < loaded.Length; ++i )
			{
				loaded[i] = bundle.LoadAsset(assets[i].assetPath, type);
			}
			if( OnComplete != null )
			{
				OnComplete(ConceptID, loaded);
			}
		}
	}
}
