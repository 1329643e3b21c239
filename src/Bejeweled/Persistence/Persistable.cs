using System;
using Endure;

namespace Bejeweled.Persistence {
    /// <summary>
    /// Base class for persistable data
    /// </summary>
    public class Persistable<T> : IPersistable, PersistableData, IResolvable<T> where T : PersistableData, new() {
        #region Variables
        private SaveType isDirty;
        public int dataVersion;
        #endregion

        public Persistable()
        {
            dataVersion = GetCurrentDataVersion();
        }

        #region Version Control
        /// <summary>
        /// Gets the data version.
        /// </summary>
        /// <returns>The data version.</returns>
        public int GetDataVersion()
        {
            return dataVersion;
        }

        /// <summary>
        /// Sets the data version.
        /// </summary>
        /// <param name="value">Value.</param>
        public void SetDataVersion( int value )
        {
            dataVersion = value;
        }
        #endregion

        #region Dirty
        public void OnDataChanged()
        {
            this.MarkDirty();
        }

        public bool IsDirty( SaveType type )
        {
            return ( isDirty & type ) != 0;
        }

        public void MarkDirty()
        {
            isDirty = SaveType.Local | SaveType.Network;
        }

        public void MarkNotDirty( SaveType type )
        {
            isDirty = isDirty & ~type; //and the enum with NOT(type) to inverse/negate type, removing it from isDirty
        }
        #endregion

        /// <summary>
        /// Gets the server bucket.
        /// </summary>
        /// <returns>The server bucket.</returns>
        public string getServerBucket()
        {
            return typeof(T).Name;
        }
        
        /// <summary>
        /// Determines whether this instance is security enabled.
        /// </summary>
        /// <returns><c>true</c> if this instance is security enabled; otherwise, <c>false</c>.</returns>
        public virtual bool IsSecurityEnabled() {
            return true;
        }

        /// <summary>
        /// Gets the network save policy.
        /// </summary>
        /// <returns>The network save policy.</returns>
        public virtual NetworkSavePolicy GetNetworkSavePolicy()
        {
            return NetworkSavePolicy.None;
        }

        /// <summary>
        /// Gets the resolve callback.
        /// </summary>
        /// <returns>The resolve callback.</returns>
        public virtual Persistor<T>.ResolveCallback GetResolveCallback()
        {
            return NullResolver.OnResolve;
        }

        /// <summary>
        /// Gets the current data version.
        /// </summary>
        /// <returns>The current data version.</returns>
        public virtual int GetCurrentDataVersion()
        {
            return 0;
        }

        /// <summary>
        /// Determines whether this instance supports unity json.
        /// </summary>
        /// <returns><c>true</c> if this instance supports unity json; otherwise, <c>false</c>.</returns>
        public virtual bool SupportsUnityJson() {
            return true;
        }

        #region UnityJson Fixes
        /// <summary>
        /// Reads from lists
        /// </summary>
        public virtual void ReadDictionariesFromLists () {
        }

        /// <summary>
        /// Writes to lists
        /// </summary>
        public virtual void WriteDictionariesToLists () {
        }
        #endregion //UnityJson Fixes
    }
}
