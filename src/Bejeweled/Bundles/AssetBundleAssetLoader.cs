/*
 * Concept loading runs as coroutines. Each public load call starts Load, which waits for the
 * concept file, builds a request from the concept's assets, joins or creates the shared
 * BundleRequest for the concept's bundle, and then fetches new bundles and their dependencies; a
 * bundle downloads only after its dependencies complete. Loaded bundles sit in loadedBundles with
 * per-concept usage references and per-bundle dependency references, and UnloadAsset releases them
 * recursively. Initialize must run first: until it does, conceptFileDownload is null and every
 * load fails as an unknown concept.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Bejeweled.Bundles
{
	// Loads concepts from the asset bundles at URL. The concept file there maps each concept ID to its
	// bundle and assets. A bundle is downloaded once the bundles it depends on are in, and it is kept while
	// a concept loaded from it, or a bundle that depends on it, is in use.
	public abstract class AssetBundleAssetLoader : MonoBehaviour, IAssetLoader
	{
		/// <summary>
		/// Prefix that ConceptFile.FileName and each bundle name are appended to directly, with no
		/// separator added.
		/// </summary>
		protected abstract string URL { get; }

		/// <summary>
		/// Set by Initialize; while it is null, Initialized stays false.
		/// </summary>
		private WWW conceptFileDownload;
		/// <summary>
		/// Parsed lazily from the download by the Initialized getter, at most once.
		/// </summary>
		private ConceptFile conceptFile;
		private readonly LoadedBundles loadedBundles = new LoadedBundles();
		/// <summary>
		/// One live request per bundle name, so loads of concepts in the same bundle share a single
		/// download; each entry removes itself when its complete listeners run.
		/// </summary>
		private readonly Dictionary<string, BundleRequest> bundleRequests = new Dictionary<string, BundleRequest>();
		/// <summary>
		/// Requests still waiting on their bundle, kept so UnregisterRequest can detach callbacks
		/// from them.
		/// </summary>
		private readonly List<IAssetRequest> pendingRequests = new List<IAssetRequest>();

		public virtual void Initialize(IApplication app, AssetBundleManager manager, string environment, string platform)
		{
			conceptFileDownload = new WWW(URL + ConceptFile.FileName);
		}

		public bool Initialized
		{
			get
			{
				// Parses only after a successful download; after a failed download conceptFile
				// stays null and Initialized stays false.
				if( conceptFile == null && conceptFileDownload != null && conceptFileDownload.isDone && conceptFileDownload.error == null )
				{
					conceptFile = new ConceptFile(conceptFileDownload.text);
				}
				return conceptFile != null;
			}
		}

		public bool CanDownload
		{
			get { return Initialized; }
		}

		public void PrepareLoadAsset(string conceptID)
		{
			// With no request factory, the bundle is brought in but no usage reference is recorded
			// for the concept.
			StartCoroutine(Load(conceptID, null));
		}

		public void LoadAsset<T>(string conceptID, AssetRequest.CompleteDelegate onComplete, AssetDowloadProgressDelegate onProgress = null) where T : UnityEngine.Object
		{
			// Only the first asset listed for the concept is loaded; for an unknown concept the
			// request has no asset and completes with null.
			StartCoroutine(Load(conceptID, assets => new AssetRequest(conceptID, assets.Length > 0 ? assets[0] : null, typeof(T), onComplete, onProgress)));
		}

		public void LoadAssets<T>(string conceptID, AssetBatchRequest.CompleteDelegate onComplete, AssetDowloadProgressDelegate onProgress = null) where T : UnityEngine.Object
		{
			StartCoroutine(Load(conceptID, assets => new AssetBatchRequest(conceptID, assets, typeof(T), onComplete, onProgress)));
		}

		// The scene that the concept's bundle holds.
		public void LoadScene(string conceptID)
		{
			// A failed load completes with null, and then no scene is loaded.
			LoadAsset<UnityEngine.Object>(conceptID, (id, scene) => { if( scene != null ) SceneManager.LoadScene(scene.name); });
		}

		public void UnloadAsset(string conceptID)
		{
			// Calls for a null or unknown concept, or before the concept file arrives, are
			// ignored.
			if( conceptID != null && Initialized && conceptFile.ContainsConceptID(conceptID) )
			{
				string bundleName = GetBundleName(conceptID);
				// The usage is removed first so that UnloadUnused can unload the bundle once no
				// other concept or dependent bundle holds it.
				loadedBundles.RemoveUsageReference(bundleName, conceptID);
				UnloadUnused(bundleName);
			}
		}

		public void UnregisterRequest(string conceptID, AssetRequest.CompleteDelegate onComplete, AssetDowloadProgressDelegate onProgress = null)
		{
			// Callbacks are removed from every pending request of this type for the concept. The
			// request itself stays pending and still completes, only with fewer listeners.
			foreach( IAssetRequest pending in pendingRequests )
			{
				AssetRequest request = pending as AssetRequest;
				if( request != null && request.ConceptID == conceptID )
				{
					request.OnComplete -= onComplete;
					request.OnProgress -= onProgress;
				}
			}
		}

		public void UnregisterRequest(string conceptID, AssetBatchRequest.CompleteDelegate onComplete, AssetDowloadProgressDelegate onProgress = null)
		{
			foreach( IAssetRequest pending in pendingRequests )
			{
				AssetBatchRequest request = pending as AssetBatchRequest;
				if( request != null && request.ConceptID == conceptID )
				{
					request.OnComplete -= onComplete;
					request.OnProgress -= onProgress;
				}
			}
		}

		public string GetBundleName(string conceptID)
		{
			// The whole concept uses the bundle of its first asset; the concept must be listed and
			// have at least one asset.
			return conceptFile.GetAssets(conceptID)[0].bundleName;
		}

		public bool IsBundlePackaged(string conceptID)
		{
			return Initialized && conceptFile.isPackaged && conceptFile.ContainsConceptID(conceptID);
		}

		// Waits for the concept file, then for the concept's bundle; a request made (none when the bundle is
		// only prepared) is completed by that bundle, or fails with an unknown concept.
		private IEnumerator Load(string conceptID, Func<Asset[], IAssetRequest> makeRequest)
		{
			// When Initialize has not run, this yields null and waits a single frame.
			yield return conceptFileDownload;
			bool known = conceptID != null && Initialized && conceptFile.ContainsConceptID(conceptID);
			// A request is built even for an unknown concept, with no assets, so that its caller
			// still gets a completion.
			IAssetRequest request = makeRequest == null ? null : makeRequest(known ? conceptFile.GetAssets(conceptID) : new Asset[0]);
			List<BundleRequest> toFetch = new List<BundleRequest>();
			// An unknown concept gets a throwaway request under its own ID. It is never stored in
			// bundleRequests, and it only carries the failure to the request's listeners.
			BundleRequest bundle = known ? RequestBundle(GetBundleName(conceptID), toFetch) : new BundleRequest(conceptID, false);
			if( request != null )
			{
				if( known )
				{
					// The matching removal is UnloadAsset for the same concept.
					loadedBundles.AddUsageReference(bundle.BundleName, conceptID);
				}
				pendingRequests.Add(request);
				request.RegisterToBundleRequest(bundle);
				bundle.AddListener(null, (name, loaded) => pendingRequests.Remove(request));
			}
			if( !known )
			{
				Debug.LogError("AssetBundleAssetLoader: no concept " + conceptID + " at " + URL + (Initialized ? "" : " (no concept file: " + conceptFileDownload.error + ")"));
				// Fail is called after the listeners are attached, so the request still completes,
				// with no asset.
				bundle.Fail();
			}
			// Fetching comes last because Download runs synchronously up to its first yield. An
			// already-loaded bundle therefore completes at once, and every listener must be
			// attached before that.
			toFetch.ForEach(Fetch);
		}

		// The request of a bundle being loaded; a new one goes to toFetch, to be fetched once its
		// listeners are in.
		private BundleRequest RequestBundle(string bundleName, List<BundleRequest> toFetch)
		{
			BundleRequest request;
			if( !bundleRequests.TryGetValue(bundleName, out request) )
			{
				request = new BundleRequest(bundleName, false);
				// Removing the entry on completion means that a later load makes a new request,
				// and Download then finds the bundle in loadedBundles.
				request.AddListener(null, (name, loaded) => bundleRequests.Remove(name));
				bundleRequests.Add(bundleName, request);
				toFetch.Add(request);
			}
			return request;
		}

		private void Fetch(BundleRequest bundle)
		{
			List<BundleRequest> toFetch = new List<BundleRequest>();
			List<BundleRequest> dependencies = new List<BundleRequest>();
			// Each dependency gets a reference from this bundle, so it is not unloaded while this
			// bundle is kept.
			foreach( string dependency in conceptFile.GetBundleDependencies(bundle.BundleName) )
			{
				loadedBundles.AddDependencyReference(dependency, bundle.BundleName);
				dependencies.Add(RequestBundle(dependency, toFetch));
			}
			if( dependencies.Count == 0 )
			{
				StartCoroutine(Download(bundle));
				return;
			}
			// The callback starts this bundle's download once the requests of its dependencies
			// have completed.
			bundle.WaitForDependencies(dependencies, request => StartCoroutine(Download(request)));
			// Only dependency requests created just now are fetched, and this recurses down the
			// dependency tree; bundles already requested are not fetched again.
			toFetch.ForEach(Fetch);
		}

		private IEnumerator Download(BundleRequest bundle)
		{
			string bundleName = bundle.BundleName;
			if( !loadedBundles.ContainsBundle(bundleName) )
			{
				// Passing the version from the concept file lets the WWW cache serve the bundle
				// when its cached version matches.
				WWW download = WWW.LoadFromCacheOrDownload(URL + bundleName, conceptFile.GetBundleVersion(bundleName));
				while( !download.isDone )
				{
					bundle.UpdateProgress(download.progress);
					yield return null;
				}
				AssetBundle assetBundle = download.assetBundle;
				// A null bundle fails the request and leaves loadedBundles unchanged.
				if( assetBundle == null )
				{
					Debug.LogError("AssetBundleAssetLoader: bundle " + bundleName + " not loaded from " + URL + ": " + download.error);
					bundle.Fail();
					yield break;
				}
				loadedBundles.AddBundle(bundleName, assetBundle);
			}
			// Progress is also set to 1 for bundles that were already loaded, which skip the loop
			// above.
			bundle.UpdateProgress(1f);
			bundle.Complete(new UnityBundle(loadedBundles[bundleName]));
		}

		// Unloads the bundle when nothing uses it any more, and then the bundles it depended on.
		private void UnloadUnused(string bundleName)
		{
			if( !loadedBundles.ContainsBundle(bundleName) || loadedBundles.HasReferences(bundleName) )
			{
				return;
			}
			loadedBundles.UnloadBundle(bundleName);
			// Each dependency loses this bundle's reference and is then checked in turn, so a
			// whole chain of bundles can be unloaded.
			foreach( string dependency in conceptFile.GetBundleDependencies(bundleName) )
			{
				loadedBundles.RemoveDependencyReference(dependency, bundleName);
				UnloadUnused(dependency);
			}
		}
	}
}
