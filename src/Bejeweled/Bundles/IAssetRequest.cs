/*
 * Lets an asset request register itself with a bundle request.
 */
namespace Bejeweled.Bundles
{
	public interface IAssetRequest
	{
		void RegisterToBundleRequest(BundleRequest bundleRequest);
	}
}
