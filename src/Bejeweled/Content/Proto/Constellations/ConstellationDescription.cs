using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content.Proto.Constellations
{
	/// <summary>
	/// A constellation: the stars that fill it, and the features (ConstellationUnlockables keys) that
	/// filling it unlocks.
	/// </summary>
	public class ConstellationDescription : ScriptableObject
	{
		public int StarsRequired;
		public List<string> Unlocks = new List<string>();
	}
}
