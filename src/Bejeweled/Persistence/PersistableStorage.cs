namespace Bejeweled.Persistence
{
	public abstract class PersistableStorage
	{
		/// <summary>
		/// Called by a PersistableManager with help of the PersistableGenerator when a new Persistable was created to populate a non-existent field.
		/// The results return by this method should be stored somewhere so that it is consistent with other storage implementations.
		/// </summary>
		public abstract T HandleNewPersistableCreated<T>(T newPersistable) where T : class, IPersistable, new();

		/// <summary>
		/// Called whenever a change ID operation occurred.
		/// This method gives implementations a chance to persist or perform operations that are completely different associated with the new ID/GUID. 
		/// </summary>
		/// <param name="oldID">The old ID.</param>
		/// <param name="newID">The new ID.</param>
		public abstract void HandleChangeID(string oldID, string newID);

		/// <summary>
		/// Gets a value indicating the priority of the storage device compared to the priorities of the persistencemanager and other storage devices.
		/// Lower values indicate a lower priority, and higher values indicate a higher priority. A return value of 0 indicates default priority.
		/// Negative values indicate a lesser priority than the PersistenceManager's priority.
		/// </summary>
		public abstract int GetPriority();
	}
}
