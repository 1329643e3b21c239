using System;

namespace Bejeweled.Bundles
{
	// A concept's asset asked for: it reports its bundle's progress, and loads the asset once the bundle is
	// in; a failed bundle completes it with no asset.
	public class AssetRequest : IAssetRequest
	{
		public delegate void CompleteDelegate(string conceptId, UnityEngine.Object asset);

		public readonly string ConceptID;
		public CompleteDelegate OnComplete;
		public AssetDowloadProgressDelegate OnProgress;
		private readonly Asset asset;
		private readonly Type type;

		public AssetRequest(string conceptID, Asset asset, Type type, CompleteDelegate onComplete, AssetDowloadProgressDelegate onProgress)
		{
			ConceptID = conceptID;
			this.asset = asset;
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
			UnityEngine.Object loaded = bundle == null || asset == null ? null : bundle.LoadAsset(asset.assetPath, type);
			if( OnComplete != null )
			{
				OnComplete(ConceptID, loaded);
			}
		}
	}
}
