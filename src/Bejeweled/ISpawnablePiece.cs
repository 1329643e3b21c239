using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// What a spawner hands the board to make a piece from: its view prefab and its descriptors.
	/// </summary>
	public interface ISpawnablePiece
	{
		GameObject Prefab();
		Descriptor[] MatchDescriptors();
		Descriptor[] BehaviorDescriptors();
	}
}
