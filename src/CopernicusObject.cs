using System.Linq;
using Bejeweled;
using UnityEngine;

/// <summary>
/// The game's analytics (telemetry) client. Its server cannot be had here: each metric is written to
/// the log instead of being sent.
/// </summary>
public class CopernicusObject
{
	public static readonly CopernicusObject instance = new CopernicusObject();

	public void ReportUIBehavior(string source, string subtype, string subtype2, string eventType)
	{
		Debug.Log("Copernicus: UIBehavior " + source + " / " + subtype + " / " + subtype2 + " / " + eventType);
	}

	public void RecordRatedTheGame()
	{
		Debug.Log("Copernicus: rated the game");
	}

	public void ReportMTXRestored(OfferDescription[] offers)
	{
		Debug.Log("Copernicus: MTXRestored " + string.Join(", ", offers.Select(offer => offer.Key()).ToArray()));
	}
}
