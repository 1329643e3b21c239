namespace Bejeweled.Model
{
	/// <summary>
	/// The way a conveyor runs: along its path, or back.
	/// </summary>
	public enum EShufflingDirection
	{
		Forward,
		Reverse,
	}
}
