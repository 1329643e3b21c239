namespace Bejeweled.Model
{
	/// <summary>
	/// Counts a spawner's spawns (a spawn palette sequence moves on with it).
	/// </summary>
	public interface ISequencer
	{
		void AdvanceSequenceCount();
	}
}
