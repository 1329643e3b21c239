/*
 * Declares how assets are loaded by concept ID: single assets, batches and scenes, each load with
 * a completion callback and an optional progress callback, plus matching calls to unregister those
 * callbacks and to unload. IBundle returns an object by name and type.
 */
using UnityEngine;

namespace Bejeweled.Bundles
{
	/// <summary>
	/// Receives the concept ID being downloaded and its progress as a float.
	/// </summary>
	public delegate void AssetDowloadProgressDelegate(string conceptID, float percent);

    public interface IAssetLoader
	{
		bool Initialized { get; }
		bool CanDownload { get; }

		void PrepareLoadAsset(string conceptID);
		void LoadAsset<T>(string conceptID, AssetRequest.CompleteDelegate onComplete, AssetDowloadProgressDelegate onProgress = null) where T : Object;
		void LoadAssets<T>(string conceptID, AssetBatchRequest.CompleteDelegate onComplete, AssetDowloadProgressDelegate onProgress = null) where T : Object;
		void LoadScene(string conceptID);
		void UnloadAsset(string conceptID);
		/// <summary>
		/// Mirrors the LoadAsset parameters, including the optional progress callback.
		/// </summary>
		void UnregisterRequest(string conceptID, AssetRequest.CompleteDelegate onComplete, AssetDowloadProgressDelegate onProgress = null);
		void UnregisterRequest(string conceptID, AssetBatchRequest.CompleteDelegate onComplete, AssetDowloadProgressDelegate onProgress = null);
		string GetBundleName(string conceptID);
		bool IsBundlePackaged(string conceptID);
	}

	public interface IBundle
	{
		Object LoadAsset(string name, System.Type type);
	}
}
