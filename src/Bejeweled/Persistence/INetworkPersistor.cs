/*
 * Saves persistable data for an account; force defaults to false and saveAttempt to 0.
 */
namespace Bejeweled.Persistence
{
    public interface INetworkPersistor
    {
        void Save(IPersistable data, Endure.Account playerAccount, bool force = false, int saveAttempt = 0);
    }
}
