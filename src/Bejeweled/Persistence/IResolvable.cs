/*
 * Supplies an Endure Persistor resolve callback for T, which must be PersistableData with a
 * parameterless constructor.
 */
using Endure;

namespace Bejeweled.Persistence
{
    public interface IResolvable<T> where T : PersistableData, new()
    {
        Persistor<T>.ResolveCallback GetResolveCallback();
    }
}
