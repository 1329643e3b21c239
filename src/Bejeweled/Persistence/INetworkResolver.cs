/*
 * Returns a T resolved from the last successful save, the data sent and the server's data.
 */
namespace Bejeweled.Persistence
{
    public interface INetworkResolver<T>
    {
        T OnResolve(T lastSuccessfulSave, T dataSent, T dataOnServer);
    }
}
