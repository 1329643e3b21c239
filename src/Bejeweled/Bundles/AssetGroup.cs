/*
 * Lets a type report the concept IDs of the assets it groups.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Bejeweled.Bundles
{
	public interface AssetGroup
	{
		List<string> GetAssetGroupConceptIds();
	}
}
