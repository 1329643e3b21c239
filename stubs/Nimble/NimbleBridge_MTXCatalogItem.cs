// Stand-in for the Nimble SDK's Unity bridge: an item of the store's catalog, with its price and the
// extra fields the store gives it ("desc2": the game's offer key).
using System.Collections.Generic;

public class NimbleBridge_MTXCatalogItem
{
	public enum Type
	{
		UNKNOWN,
		NONCONSUMABLE,
		CONSUMABLE
	}

	private readonly string sku;
	private readonly float price;
	private readonly string formattedPrice;
	private readonly Type itemType;
	private readonly Dictionary<string, object> additionalInfo;

	internal NimbleBridge_MTXCatalogItem(string sku, float price, string formattedPrice, Type itemType, Dictionary<string, object> additionalInfo)
	{
		this.sku = sku;
		this.price = price;
		this.formattedPrice = formattedPrice;
		this.itemType = itemType;
		this.additionalInfo = additionalInfo;
	}

	public string GetSku() { return sku; }
	public float GetPriceDecimal() { return price; }
	public string GetPriceWithCurrencyAndFormat() { return formattedPrice; }
	public Type GetItemType() { return itemType; }
	public Dictionary<string, object> GetAdditionalInfoDictionary() { return additionalInfo; }
}
