using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Model
{
	/// <summary>
	/// A cell's portal as the level lays it out: whether it is a destination, its direction (0 up,
	/// 1 right, 2 down, 3 left) and the cells it leads to.
	/// </summary>
	[System.Serializable]
	public class PortalVisualization
	{
		public bool IsDestination;
		public int Direction;
		public List<Vector2> Destinations = new List<Vector2>();
	}
}
