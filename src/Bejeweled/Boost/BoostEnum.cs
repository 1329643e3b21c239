using UnityEngine;

namespace Bejeweled.Boost
{
	// Do NOT change the order
	public enum BoostEnum
	{
		FlameGem,
		StarGem,
		HyperCube,	// Hyper Cube = 2
		DarkCube,   // Dark cube = 3
	}
}
