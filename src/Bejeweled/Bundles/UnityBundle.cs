/*
 * Adapts a Unity AssetBundle to IBundle by passing LoadAsset's name and type straight to it.
 */
using System;
using UnityEngine;

namespace Bejeweled.Bundles
{
	public class UnityBundle : IBundle
	{
		public UnityBundle(AssetBundle assetBundle)
		{
			this.assetBundle = assetBundle;
		}

		public UnityEngine.Object LoadAsset(string name, System.Type type)
		{
			return assetBundle.LoadAsset(name, type);
		}

		private readonly AssetBundle assetBundle;
	}
}
