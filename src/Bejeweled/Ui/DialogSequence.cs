using UnityEngine;
using Bejeweled.Content;

namespace Bejeweled.Ui
{
	/// <summary>
	/// A sequence of dialogs (a tutorial, a story beat), unlocked in the player's inventory once seen.
	/// </summary>
	public class DialogSequence : ScriptableObject, IUnlockableItem
	{
		[SerializeField] bool initiallyLocked;

		public string Key()
		{
			return name;
		}

		public bool InitiallyLocked()
		{
			return initiallyLocked;
		}

		public string Name()
		{
			return name;
		}
	}
}
