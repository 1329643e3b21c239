using System.Collections;

namespace Bejeweled.Persistence {
	/// <summary>
	/// A dictionary in persistable data, kept as key and value lists for the JSON it is saved in.
	/// </summary>
	public interface IPersistableDictionary {
		IDictionary GetInternalDictionary();
		void ReadFromLists();
		void WriteToLists();
	}
}
