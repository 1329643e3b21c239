using Bejeweled.Boost;
using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// A boost the player can take into a level, and the level that teaches it. The player unlocks
	/// it by picking it (locked until then). Its effect is the component on the boost's prefab.
	/// </summary>
	public class BoostDescription : ScriptableObject, IUnlockableItem, IContentItem
	{
		public string _Key;

		public LevelDescription _TutorialLevel;

		public BoostEffect _Effect;

		public string Key()
		{
			return _Key;
		}

		public bool InitiallyLocked()
		{
			return true;
		}

		public string Name()
		{
			return name;
		}
	}
}
