namespace Bejeweled
{
	/// <summary>
	/// What the board makes a fixture from (the fixture's view implements it).
	/// </summary>
	public interface ISpawnableFixture
	{
	}
}
