/*
 * Tracks open AssetBundles by name, plus two kinds of references that keep a bundle needed: other
 * bundles that depend on it, and per-concept usage counts. Add and remove calls update each table
 * independently. HasReferences reports whether either table still holds anything for a bundle, and
 * UnloadBundle releases the bundle without consulting them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Bundles
{
	[Serializable]
	public class LoadedBundles
	{
		/// <summary>
		/// Throws KeyNotFoundException for a bundle that is not loaded.
		/// </summary>
		public AssetBundle this[string bundleName]
		{
			get
			{
				return loadedBundles[bundleName];
			}
		}

		public bool ContainsBundle(string bundleName)
		{
			return loadedBundles.ContainsKey(bundleName);
		}

		public void AddBundle(string bundleName, AssetBundle assetBundle)
		{
			loadedBundles.Add(bundleName, assetBundle);
		}

		/// <summary>
		/// Each referencing bundle counts once, however often it is added.
		/// </summary>
		public void AddDependencyReference(string bundleName, string referencingBundleName)
		{
			HashSet<string> referenceList;
			if( !dependencyReferences.TryGetValue(bundleName, out referenceList) )
			{
				referenceList = new HashSet<string>();
				dependencyReferences.Add(bundleName, referenceList);
			}
			referenceList.Add(referencingBundleName);
		}

		public void RemoveDependencyReference(string bundleName, string referencingBundleName)
		{
			HashSet<string> referenceList;
			if( dependencyReferences.TryGetValue(bundleName, out referenceList) )
			{
				referenceList.Remove(referencingBundleName);
				if( referenceList.Count == 0 )
				{
					dependencyReferences.Remove(bundleName);
				}
			}
		}

		/// <summary>
		/// Counts per concept: adding the same ID twice gives 2, and two RemoveUsageReference calls
		/// bring it to 0 and drop the entry.
		/// </summary>
		public void AddUsageReference(string bundleName, string conceptId)
		{
			Dictionary<string, int> referenceList;
			if( !usageReferences.TryGetValue(bundleName, out referenceList) )
			{
				referenceList = new Dictionary<string, int>{{conceptId, 0}};
				usageReferences.Add(bundleName, referenceList);
			}
			if( ! referenceList.ContainsKey(conceptId) )
			{
				referenceList.Add(conceptId, 0);
			}
			++referenceList[conceptId];
		}

		/// <summary>
		/// An unknown bundle, an unknown ID or a count already at zero is ignored. An emptied
		/// per-bundle table stays in usageReferences, and HasReferences treats it as having no
		/// usage.
		/// </summary>
		public void RemoveUsageReference(string bundleName, string conceptId)
		{
			Dictionary<string, int> referenceList;
			if( usageReferences.TryGetValue(bundleName, out referenceList) && referenceList.ContainsKey(conceptId) && referenceList[conceptId] > 0 )
			{
				--referenceList[conceptId];
				if( referenceList[conceptId] == 0 )
				{
					referenceList.Remove(conceptId);
				}
			}
		}

		public bool HasReferences(string bundleName)
		{
			Dictionary<string, int> referenceList;
			if( usageReferences.TryGetValue(bundleName, out referenceList) && referenceList.Count != 0 )
			{
				return true;
			}
			HashSet<string> referencingBundles;
			if( dependencyReferences.TryGetValue(bundleName, out referencingBundles) && referencingBundles.Count != 0 )
			{
				return true;
			}
			return false;
		}

		public void UnloadBundle(string bundleName)
		{
			if( loadedBundles.ContainsKey(bundleName) )
			{
				AssetBundle bundle = loadedBundles[bundleName];
				loadedBundles.Remove(bundleName);
				// Passing true also destroys objects already loaded from the bundle.
				bundle.Unload(unloadLoadedObjects: true);
			}
		}

		private readonly Dictionary<string, AssetBundle> loadedBundles = new Dictionary<string, AssetBundle>();
		private readonly Dictionary<string, HashSet<string>> dependencyReferences = new Dictionary<string, HashSet<string>>();
		private readonly Dictionary<string, Dictionary<string, int>> usageReferences = new Dictionary<string, Dictionary<string, int>>();
	}
}
