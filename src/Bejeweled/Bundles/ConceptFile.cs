/*
 * Holds a manifest of asset bundles and concept IDs, parsed from JSON text with SimpleJSON and
 * written back by ToString in the same key layout. The constructor fills two dictionaries: one
 * maps a bundle name to its version and dependency set, the other maps a concept ID to its owning
 * bundle and asset paths. The query methods only read these dictionaries afterwards. Getters that
 * index them directly throw for unknown keys, so call ContainsBundle or ContainsConceptID first.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

using SimpleJSON;

namespace Bejeweled.Bundles
{
	[Serializable]
	public class ConceptFile
	{
		public const string FileName = "ConceptFile.txt";

		/// <summary>
		/// Relative to the streaming assets folder; StreamingAssetsFullPath joins the two with a
		/// slash.
		/// </summary>
		public const string StreamingAssetsPath = "Bejeweled/AssetBundles/";

		/// <summary>
		/// The constructor and ToString share these keys, so changing one changes both the read and
		/// the write format.
		/// </summary>
		private const string HeaderKey = "Header";
		private const string DateKey = "Date";
		private const string PackagedKey = "Packaged";
		private const string ConceptIDsKey = "Concept IDs";
		private const string BundlesKey = "Bundles";
		private const string BundleKey = "Bundle";
		private const string BundleNameKey = "Name";
		private const string BundleVersionKey = "Version";
		private const string BundleDependencyKey = "Dependencies";
		private const string AssetKey = "Assets";
		private const string ConceptKey = "ID";

		public readonly DateTime creationDate;
		public readonly bool isPackaged;
		private readonly Dictionary<string, ConceptIDMap> conceptIDs = new Dictionary<string, ConceptIDMap>();
		private readonly Dictionary<string, BundleMap> bundles = new Dictionary<string, BundleMap>();

		public ConceptFile(string jsonData)
		{
			JSONNode root = JSON.Parse(jsonData);
			// DateTime.Parse throws on text it cannot read; Packaged is taken through the node's
			// AsBool.
			creationDate = DateTime.Parse(root[HeaderKey][DateKey]);
			isPackaged = root[HeaderKey][PackagedKey].AsBool;

			JSONArray jsonDataBundles = root[BundlesKey] as JSONArray;
			// The Bundles section is optional: if it is missing or is not an array, bundles stays
			// empty.
			if( jsonDataBundles != null )
			{
				for( int i = 0; i < jsonDataBundles.Count; ++i )
				{
					JSONNode jsonBundle = jsonDataBundles[i];
					string bundleName = jsonBundle[BundleNameKey];
					int version = jsonBundle[BundleVersionKey].AsInt;
					JSONArray jsonDependencies = jsonBundle[BundleDependencyKey].AsArray;
					// Repeated dependency names collapse into a single set entry.
					HashSet<string> dependencies = new HashSet<string>();
					for( int j = 0; j < jsonDependencies.Count; ++j )
					{
						dependencies.Add(jsonDependencies[j]);
					}
					BundleMap bundleMap = new BundleMap(bundleName, version, dependencies);
					// Dictionary.Add throws when two entries share a name, so bundle names must be
					// unique in the file.
					bundles.Add(bundleName, bundleMap);
				}
			}

			// This section is read with a direct cast, so the file has to contain it as an array
			// of objects.
			JSONArray jsonDatas = (JSONArray)root[ConceptIDsKey];
			for( int i = 0; i < jsonDatas.Count; ++i )
			{
				JSONClass conceptMap = (JSONClass)jsonDatas[i];
				string conceptID = conceptMap[ConceptKey];
				string bundleName = conceptMap[BundleKey];
				HashSet<string> assets = new HashSet<string>();
				JSONArray assetData = (JSONArray)conceptMap[AssetKey];
				for( int j = 0; j < assetData.Count; ++j )
				{
					string assetPath = assetData[j];
					assets.Add(assetPath);
				}
				ConceptIDMap map = new ConceptIDMap(conceptID, bundleName, assets);
				// Concept IDs must be unique, because a repeat makes Add throw; the bundle named
				// here is not checked against the Bundles section.
				conceptIDs.Add(conceptID, map);
			}
		}

		public static string StreamingAssetsFullPath
		{
			get
			{
				return UnityEngine.Application.streamingAssetsPath + "/" + StreamingAssetsPath;
			}
		}

		/// <summary>
		/// Writes the keys the constructor reads, so the output parses back. Version and the
		/// packaged flag are written as strings and read again by AsInt and AsBool. Entry order
		/// follows dictionary enumeration, not the original input order.
		/// </summary>
		public override string ToString()
		{
			JSONClass header = new JSONClass();

			JSONArray jsonBundles = new JSONArray();

			JSONArray jsonConceptIDs = new JSONArray();
			JSONClass jsonDatas = new JSONClass
			{
				{ HeaderKey, header },
				{ BundlesKey, jsonBundles },
				{ ConceptIDsKey, jsonConceptIDs },
			};

			// Written in the current culture's default format, which DateTime.Parse reads back
			// under the same culture.
			header[DateKey] = creationDate.ToString();
			header[PackagedKey] = isPackaged.ToString();

			foreach( KeyValuePair<string, BundleMap> bundle in bundles )
			{
				JSONClass jsonBundle = new JSONClass();
				jsonBundle[BundleNameKey] = bundle.Key;
				jsonBundle[BundleVersionKey] = bundle.Value.version.ToString();
				JSONArray dependencies = new JSONArray();
				foreach( string dependency in bundle.Value.dependencies )
				{
					dependencies.Add(dependency);
				}
				jsonBundle[BundleDependencyKey] = dependencies;
				jsonBundles.Add(jsonBundle);
			}

			foreach( KeyValuePair<string, ConceptIDMap> kvp in conceptIDs )
			{
				JSONClass map = new JSONClass();

				map[ConceptKey] = kvp.Key;
				map[BundleKey] = kvp.Value.bundleName;
				JSONArray assets = new JSONArray();
				foreach( string assetPath in kvp.Value.assets )
				{
					assets.Add(assetPath);
				}
				map[AssetKey] = assets;

				jsonConceptIDs.Add(map);
			}

			return jsonDatas.ToString();
		}

		/// <summary>
		/// Throws KeyNotFoundException for an unknown ID. Each stored path becomes an Asset paired
		/// with the concept's bundle name, in set order. For example, a concept in bundle gems with
		/// two paths yields two Assets, both naming gems.
		/// </summary>
		public Asset[] GetAssets(string conceptID)
		{
			ConceptIDMap bundleMap = conceptIDs[conceptID];
			Asset[] assets = new Asset[bundleMap.assets.Count];
			int index = 0;
			foreach( string assetPath in bundleMap.assets )
			{
				assets[index] = new Asset(bundleMap.bundleName, assetPath);
				++index;
			}
			return assets;
		}

		public bool ContainsBundle(string bundleName)
		{
			return bundles.ContainsKey(bundleName);
		}

		public bool ContainsConceptID(string conceptID)
		{
			return conceptIDs.ContainsKey(conceptID);
		}

		/// <summary>
		/// Returns the stored set itself, so a caller's changes alter this object's data.
		/// </summary>
		public HashSet<string> GetBundleDependencies(string bundleName)
		{
			return bundles[bundleName].dependencies;
		}

		public int GetBundleVersion(string bundleName)
		{
			return bundles[bundleName].version;
		}

		/// <summary>
		/// For serialization the dependency set is stored as a List&lt;string&gt; under the key
		/// dependencies and rebuilt as a HashSet; the key names in both methods must match.
		/// </summary>
		[Serializable]
		private class BundleMap : ISerializable
		{
			public readonly string bundleName;
			public readonly int version;
			public readonly HashSet<string> dependencies;

			public BundleMap(string bundleName, int version, HashSet<string> dependencies)
			{
				this.bundleName = bundleName;
				this.version = version;
				this.dependencies = dependencies;
			}

			public BundleMap(SerializationInfo info, StreamingContext context)
			{
				bundleName = info.GetString("bundleName");
				version = info.GetInt32("version");
				List<string> lDependencies = (List<string>)info.GetValue("dependencies", typeof(List<string>));
				dependencies = new HashSet<string>(lDependencies);
			}

			public void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				info.AddValue("bundleName", bundleName);
				info.AddValue("version", version);
				List<string> lDependencies = new List<string>(dependencies);
				info.AddValue("dependencies", lDependencies);
			}
		}

		/// <summary>
		/// Serialized the same way as BundleMap, with the asset set stored as a list under assets.
		/// </summary>
		[Serializable]
		private class ConceptIDMap : ISerializable
		{
			public readonly string conceptID;

			public readonly string bundleName;

			public readonly HashSet<string> assets;

			public ConceptIDMap(string conceptID, string bundleName, HashSet<string> assets)
			{
				this.conceptID = conceptID;
				this.bundleName = bundleName;
				this.assets = assets;
			}
			
			public ConceptIDMap(SerializationInfo info, StreamingContext context)
			{
				conceptID = info.GetString("conceptID");
				bundleName = info.GetString("bundleName");
				List<string> lAssets = (List<string>)info.GetValue("assets", typeof(List<string>));
				assets = new HashSet<string>(lAssets);
			}
			
			public void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				info.AddValue("conceptID", conceptID);
				info.AddValue("bundleName", bundleName);
				List<string> lAssets = new List<string>(assets);
				info.AddValue("assets", lAssets);
			}
		}
	}
}
