using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// The look of a campaign chunk's island on the map (its art is a blank placeholder here).
	/// </summary>
	public class IslandTheme : ScriptableObject
	{
	}
}
