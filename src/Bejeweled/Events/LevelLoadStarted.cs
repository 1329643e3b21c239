namespace Bejeweled.Events
{
	// Sent by the scene navigator when a level's scene starts to load.
	public class LevelLoadStarted
	{
	}
}
