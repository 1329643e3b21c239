namespace Bejeweled
{
	/// <summary>
	/// What the board makes a fixture from (the fixture's view, or a level's fixture placement): its
	/// descriptors, the hit points it starts with and its orientation (0 up, 1 right, 2 down, 3 left).
	/// </summary>
	public interface ISpawnableFixture
	{
		Descriptor[] BehaviorDescriptors();
		int StartingHitPoints();
		int StartingOrientation();
	}
}
