using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// A boost the player can take into a level, and the level that teaches it.
	/// </summary>
	public class BoostDescription : ScriptableObject
	{
		public string _Key;

		public LevelDescription _TutorialLevel;
	}
}
