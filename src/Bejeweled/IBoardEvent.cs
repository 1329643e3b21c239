namespace Bejeweled
{
	/// <summary>
	/// One event of the board's graph (a transition, a view action, a chain or a trigger): what follows
	/// it on the board waits until it is finished.
	/// </summary>
	public interface IBoardEvent
	{
		bool IsFinished();
	}
}
