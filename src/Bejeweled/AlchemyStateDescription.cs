namespace Bejeweled
{
	/// <summary>
	/// The alchemy state of a cell; Normal on a board without alchemy.
	/// </summary>
	public enum AlchemyStateDescription
	{
		Normal,
	}
}
