/*
 * Wraps another IAssetLoader so that objects in scene HybridAssetList components stand in for
 * bundle assets. Every check searches all GameObjects tagged HybridAssetList, and the first list
 * holding the concept ID wins. When an override exists, LoadAsset completes at once. Preparing,
 * unloading and unregistering are then not passed on, matching LoadAsset, which also bypasses the
 * inner loader. All other members forward unchanged.
 */
using System;
using UnityEngine;

namespace Bejeweled.Bundles
{
	public sealed class HybridAssetLoader : IAssetLoader
	{
		public HybridAssetLoader(IAssetLoader loader)
		{
			internalLoader = loader;
		}

		public bool Initialized
		{
			get
			{
				return internalLoader.Initialized;
			}
		}

		public bool CanDownload
		{
			get
			{
				return internalLoader.CanDownload;
			}
		}

		public void PrepareLoadAsset(string conceptId)
		{
			if( GetObjectFromHybridAssetList(conceptId) == null )
			{
				internalLoader.PrepareLoadAsset(conceptId);
			}
		}

		public void LoadAsset<T>(string conceptId, AssetRequest.CompleteDelegate onComplete, AssetDowloadProgressDelegate onProgress = null) where T : UnityEngine.Object
		{
			UnityEngine.Object retrievedObject = GetObjectFromHybridAssetList(conceptId);
			// Callbacks run synchronously before LoadAsset returns: progress is reported as 1.0,
			// then completion fires with the override, which is not checked against T.
			if( retrievedObject != null )
			{
				if( onProgress != null )
				{
					onProgress.Invoke(conceptId, 1.0f);
				}
				if( onComplete != null )
				{
					onComplete.Invoke(conceptId, retrievedObject);
				}
			}
			else
			{
				internalLoader.LoadAsset<T>(conceptId, onComplete, onProgress);
			}
		}

		/// <summary>
		/// Batch loads and scene loads are always forwarded, even when an override exists for the
		/// ID.
		/// </summary>
		public void LoadAssets<T>(string conceptID, AssetBatchRequest.CompleteDelegate onComplete, AssetDowloadProgressDelegate onProgress = null) where T : UnityEngine.Object
		{
			internalLoader.LoadAssets<T>(conceptID, onComplete, onProgress);
		}

		public void LoadScene(string conceptId)
		{
			internalLoader.LoadScene(conceptId);
		}

		public void UnloadAsset(string conceptId)
		{
			if( GetObjectFromHybridAssetList(conceptId) == null )
			{
				internalLoader.UnloadAsset(conceptId);
			}
		}

		public void UnregisterRequest(string conceptId, AssetRequest.CompleteDelegate onComplete, AssetDowloadProgressDelegate onProgress = null)
		{
			if( GetObjectFromHybridAssetList(conceptId) == null )
			{
				internalLoader.UnregisterRequest(conceptId, onComplete, onProgress);
			}
		}

		public void UnregisterRequest(string conceptId, AssetBatchRequest.CompleteDelegate onComplete, AssetDowloadProgressDelegate onProgress = null)
		{
			if( GetObjectFromHybridAssetList(conceptId) == null )
			{
				internalLoader.UnregisterRequest(conceptId, onComplete, onProgress);
			}
		}

		public string GetBundleName(string conceptId)
		{
			return internalLoader.GetBundleName(conceptId);
		}

		public bool IsBundlePackaged(string conceptId)
		{
			return internalLoader.IsBundlePackaged(conceptId);
		}

		/// <summary>
		/// Searches the scene on every call, so cost grows with the tagged objects and their
		/// components; returns null when no list holds the ID.
		/// </summary>
		private UnityEngine.Object GetObjectFromHybridAssetList(string conceptId)
		{
			GameObject[] hybridAssetListContainers = GameObject.FindGameObjectsWithTag(HybridAssetListTag);
			for( int containerIndex = 0; containerIndex < hybridAssetListContainers.Length; ++containerIndex )
			{
				HybridAssetList[] assetLists = hybridAssetListContainers[containerIndex].GetComponents<HybridAssetList>();
				for( int i = 0; i < assetLists.Length; ++i )
				{
					UnityEngine.Object foundObject;
					if( assetLists[i].Assets.TryGetValue(conceptId, out foundObject) )
					{
						return foundObject;
					}
				}
			}

			return null;
		}

		private const string HybridAssetListTag = "HybridAssetList";

		private readonly IAssetLoader internalLoader;
	}
}
