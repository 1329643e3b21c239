using Bejeweled;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's coins, kept up to date each frame.
/// </summary>
public class CurrencyWidget : MonoBehaviour
{
	public Text CoinsLabel;

	void Update()
	{
		int coins = App.LocalPlayer.Profile.GetInventory().QuantityInInventory(Currencies.Gold);
		App.Localizer.UpdateTextWithString(CoinsLabel, App.Localizer.FormatNumber(coins));
	}
}
