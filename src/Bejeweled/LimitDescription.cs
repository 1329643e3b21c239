using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// A limit of a level: Target moves (IsMoves) or seconds; when it runs out the level is lost for
	/// the Loss reason.
	/// </summary>
	public class LimitDescription : ScriptableObject
	{
		public int Target;
		public bool IsMoves;
		public LossDescription Loss;
	}
}
