namespace Bejeweled.Model
{
	/// <summary>
	/// How the hint picks among the moves the board has (the board's properties name the mode).
	/// </summary>
	public class MoveChooser
	{
		public enum Mode
		{
			Random,
		}
	}
}
