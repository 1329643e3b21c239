using Bejeweled.Persistence;

namespace Bejeweled.Meta
{
	/// <summary>
	/// The player's saved inventory.
	/// </summary>
	public class InventoryData : Persistable<InventoryData>
	{
	}
}
