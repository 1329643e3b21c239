namespace Bejeweled.Model
{
	/// <summary>
	/// How the hint picks among the moves the board has (the board's properties name the mode).
	/// </summary>
	public class MoveChooser : IMoveChooser
	{
		public enum Mode
		{
			Random,
		}

		public int Choose(int max)
		{
			return UnityEngine.Random.Range(0, max);
		}
	}
}
