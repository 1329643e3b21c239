namespace Bejeweled
{
	/// <summary>
	/// A counter shown on the board's HUD.
	/// </summary>
	public class CounterDisplay
	{
	}
}
