namespace Bejeweled.Bundles
{
	// One asset of a concept, as the concept file lists it: the bundle that holds it and its path there.
	public class Asset
	{
		public readonly string bundleName;
		public readonly string assetPath;

		public Asset(string bundleName, string assetPath)
		{
			this.bundleName = bundleName;
			this.assetPath = assetPath;
		}
	}
}
