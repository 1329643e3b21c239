/*
 * Maps concept IDs to objects listed in the serialized bundleOverrides, building the dictionary
 * once on the first read of Assets; later list changes are not seen, and a repeated ID makes Add
 * throw.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Bejeweled.Bundles
{
	public class HybridAssetList : MonoBehaviour
	{
		public IDictionary<string, Object> Assets
		{
			get
			{
				if( assetsDictionary == null )
				{
					assetsDictionary = new Dictionary<string, Object>();
					foreach( ResourcePair pair in bundleOverrides )
					{
						Assets.Add(pair.ConceptId, pair.Resource);
					}
				}
				return assetsDictionary;
			}
		}

		[SerializeField]
		private List<ResourcePair> bundleOverrides;

		[System.Serializable]
		private class ResourcePair
		{
			public string ConceptId;
			public Object Resource;
		}

		private Dictionary<string, Object> assetsDictionary;
	}
}
