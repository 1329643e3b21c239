using System;
using System.Globalization;
using System.Reflection;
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
		FieldInfo field = offer == null ? null : typeof(OfferDescription).GetField(path[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (field != null && valueProvider.HasKey(key))
		{
			field.SetValue(offer, Convert.ChangeType(valueProvider.GetStringProperty(key, null), field.FieldType, CultureInfo.InvariantCulture));
		}
	}
}
