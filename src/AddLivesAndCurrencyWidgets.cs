using System;
using UnityEngine;

/// <summary>
/// Adds the lives and currency widgets to the HUD it is on, each under its anchor.
/// </summary>
public class AddLivesAndCurrencyWidgets : MonoBehaviour
{
	public GameObject livesPrefab;
	public GameObject currencyPrefab;
	public Transform livesAnchor;
	public Transform currencyAnchor;

	[NonSerialized] public GameObject livesObject;
	[NonSerialized] public GameObject currencyObject;

	void Awake()
	{
		livesObject = Instantiate(livesPrefab, livesAnchor, false);
		currencyObject = Instantiate(currencyPrefab, currencyAnchor, false);
	}
}
