/*
 * Persistable data that can clone itself, report whether it is public social data, and supply a
 * BundledResolveCallback that returns one IBundledPersistable from the last successful save, the
 * data sent and the server copy.
 */
using Endure;

namespace Bejeweled.Persistence
{
    public delegate IBundledPersistable BundledResolveCallback( IBundledPersistable lastSuccessfulSave, IBundledPersistable dataSent, IBundledPersistable dataOnServer );

    public interface IBundledPersistable : IPersistable
    {
        bool IsPublicSocialData { get; }
        IBundledPersistable Clone();
        BundledResolveCallback GetBundledResolveCallback();
    }
}
