using Endure;

namespace Bejeweled.Persistence {
    /// <summary>
    /// Base class for persistable data saved to the network with the Bundled policy: it is merged with
    /// the server's copy by its bundled resolve callback.
    /// </summary>
    public abstract class BundledPersistable<T> : Persistable<T>, IBundledPersistable where T : BundledPersistable<T>, new() {
        public virtual bool IsPublicSocialData {
            get { return false; }
        }

        public virtual IBundledPersistable Clone() {
            T clone = new T();
            clone.SetDataVersion( GetDataVersion() );
            return clone;
        }

        public abstract BundledResolveCallback GetBundledResolveCallback();

        public override NetworkSavePolicy GetNetworkSavePolicy() {
            return NetworkSavePolicy.Bundled;
        }

        public override Persistor<T>.ResolveCallback GetResolveCallback() {
            BundledResolveCallback resolve = GetBundledResolveCallback();
            return ( lastSuccessfulSave, dataSent, dataOnServer ) => (T)resolve( lastSuccessfulSave, dataSent, dataOnServer );
        }
    }
}
