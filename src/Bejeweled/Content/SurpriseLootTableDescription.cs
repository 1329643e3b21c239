using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// A table of loot a prize is drawn from.
	/// </summary>
	public class SurpriseLootTableDescription : ScriptableObject
	{
	}
}
