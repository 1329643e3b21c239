/*
 * Marks data that can be persisted and reports the server bucket it belongs to.
 */
namespace Endure
{
    public interface PersistableData
    {
        string getServerBucket();
    }
}
