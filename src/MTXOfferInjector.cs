using System.Linq;
using Bejeweled;

/// <summary>
/// The store's offers as tunables see them ($mtxoffer:offerKey:field): made once the store's catalog
/// has come, it maps the catalog's items to the offers, the authoritative list with their prices.
/// </summary>
public class MTXOfferInjector : IVariableInjector
{
	public MTXOfferInjector()
	{
		MTX.GetManager().BuildCatalogMap();
	}

	public string GetPrefix()
	{
		return "mtxoffer";
	}

	public void Inject(IValueProvider valueProvider, string key, params string[] path)
	{
		OfferDescription offer = path.Length < 2 ? null : MTX.GetManager().GetOfferForKey(path[0]);
		SSTReflectionUtil.SetPathThroughObject(valueProvider, key, path.Skip(1).ToArray(), offer);
	}
}
