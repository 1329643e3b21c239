namespace Bejeweled.Persistence {
	/// <summary>
	/// The player's save identity: the device GUID, or the social network's id once logged in.
	/// </summary>
	public class ID : Persistable<ID> {
		public string StringValue;
	}
}
