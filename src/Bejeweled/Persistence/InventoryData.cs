/*
 * Holds four per-key inventory dictionaries. The two overrides move each one between its live form
 * and the key and value lists, in the same order. A new dictionary field must join both overrides,
 * or its contents never reach or leave the lists.
 */
namespace Bejeweled.Persistence
{
	/// <summary>
	/// The player's inventory: quantities, unlocked and completed items, upgrade levels, by item key.
	/// </summary>
	public class InventoryData : Persistable<InventoryData>
	{
		/// <summary>
		/// Quantities and Upgrades map item keys to counts; Unlocked and Completed map them to
		/// flags.
		/// </summary>
		public PersistableIntDictionary Quantities = new PersistableIntDictionary();
		public PersistableBoolDictionary Unlocked = new PersistableBoolDictionary();
		public PersistableBoolDictionary Completed = new PersistableBoolDictionary();
		public PersistableIntDictionary Upgrades = new PersistableIntDictionary();

		public override void ReadDictionariesFromLists()
		{
			Quantities.ReadFromLists();
			Unlocked.ReadFromLists();
			Completed.ReadFromLists();
			Upgrades.ReadFromLists();
		}

		public override void WriteDictionariesToLists()
		{
			Quantities.WriteToLists();
			Unlocked.WriteToLists();
			Completed.WriteToLists();
			Upgrades.WriteToLists();
		}
	}
}
