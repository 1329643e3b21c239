namespace Bejeweled.Bundles
{
	public sealed class LocalAssetBundleAssetLoader : AssetBundleAssetLoader
	{
		protected sealed override string URL
		{
			get
			{
				return PathPrefix + localFolderPath;
			}
		}

		private void Awake()
		{
			// Replaces any inspector-set value, so URL relies on Awake having run first.
			localFolderPath = ConceptFile.StreamingAssetsFullPath;
		}

		private const string PathPrefix = "file://";

		[UnityEngine.SerializeField]
		private string localFolderPath;
	}
}
