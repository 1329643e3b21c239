using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content.Proto.Constellations
{
	/// <summary>
	/// The constellations, in the order the player's stars fill them.
	/// </summary>
	public class ConstellationList : ScriptableObject
	{
		public List<ConstellationDescription> AllItems;

		public static List<ConstellationDescription> All
		{
			get { return Resources.Load<ConstellationList>("AllConstellations_List").AllItems; }
		}
	}
}
