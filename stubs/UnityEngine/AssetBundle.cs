// Stand-in for Unity's AssetBundle (UnityEngine): a bundle is a folder of the same JSON and text assets
// that Resources loads. It travels as a zip of that folder: what WWW.assetBundle reads, what WWW gives for
// a file:// URL that names a folder, and what the asset CDN stand-in serves. LoadAsset makes an asset as
// Resources.Load does, from its path in the folder without the extension (a prefab from its JSON view); an
// art file there is an empty placeholder, and its texture or sprite is blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		private readonly Dictionary<string, byte[]> m_Files = new Dictionary<string, byte[]>();
		private readonly List<Object> m_Loaded = new List<Object>();
		private readonly Dictionary<string, GameObject> m_Views = new Dictionary<string, GameObject>();

		// The bundle in a zip; null (with an error logged) for anything else.
		internal static AssetBundle FromZip(byte[] binary)
		{
			var bundle = new AssetBundle();
			try {
				using (var zip = new ZipArchive(new MemoryStream(binary)))
					foreach (ZipArchiveEntry entry in zip.Entries) {
						var file = new MemoryStream();
						using (Stream s = entry.Open()) s.CopyTo(file);
						bundle.m_Files[entry.FullName.Replace('\\', '/')] = file.ToArray();
					}
			} catch (InvalidDataException) {
				Debug.LogError("The AssetBundle can't be loaded: not an asset bundle");
				return null;
			}
			return bundle;
		}

		internal static byte[] Zip(string folder)
		{
			var zip = new MemoryStream();
			ZipFile.CreateFromDirectory(folder, zip);
			return zip.ToArray();
		}

		// null when the bundle holds no asset of that name
		public Object LoadAsset(string name, Type type)
		{
			if (!m_Files.Keys.Any(file => file.Substring(0, file.Length - Path.GetExtension(file).Length) == name)) return null;
			byte[] view;
			if ((type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) && m_Files.TryGetValue(name + ".json", out view)) {
				return StandIn.AssetJson.BuildView(m_Views, name, Newtonsoft.Json.Linq.JObject.Parse(new TextAsset(view).text), type);
			}
			Object asset = Resources.FromFiles(ext => {
				byte[] bytes;
				return m_Files.TryGetValue(name + ext, out bytes) ? bytes : null;
			}, Path.GetFileName(name), type);
			if (asset) m_Loaded.Add(asset);
			return asset;
		}

		public void Unload(bool unloadLoadedObjects)
		{
			m_Files.Clear();
			if (unloadLoadedObjects)
				foreach (Object asset in m_Loaded.Concat<Object>(m_Views.Values)) DestroyImmediate(asset);
			m_Loaded.Clear();
			m_Views.Clear();
		}
	}
}
