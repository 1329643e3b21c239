using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// An offer of items for a price (the campaign chunks' completion rewards name one).
	/// </summary>
	public class OfferDescription : ScriptableObject
	{
	}
}
