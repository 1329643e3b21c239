using Bejeweled.Ui;

namespace Bejeweled.FUE
{
	/// <summary>
	/// A first-time-experience dialog sequence of a campaign chunk: due once the chunk's level of this
	/// index (counted within the chunk) is the highest one won. A button FUE points at a button instead.
	/// </summary>
	[System.Serializable]
	public class FUETrigger
	{
		public int Level;
		public DialogSequence Sequence;
		public bool Button;
	}
}
