/*
 * Sends one persistable type to the remote store through an Endure Persistor, one save at a time.
 * A save is skipped when the data is null, clean and not forced, or when another save is still
 * pending. The completion handler frees the slot and clears the network dirty flag only on
 * Success, so any other status leaves the data dirty for a later call. Loaded data goes to the
 * callback given at construction, together with its type.
 */
using System;

using Endure;
using UnityEngine;

namespace Bejeweled.Persistence {
    public class NetworkPersistor<T> : INetworkPersistor
        where T : class, IPersistable, new()
    {
        protected readonly Persistor<T> persistor;
        private bool isSaveInFlight = false;
        private const int saveRetries = 1;
        protected LoadCallback loadCallback;

        public delegate void LoadCallback( Type type, IPersistable newData );

        public NetworkPersistor( string persistentDataPath, HttpStringPoster poster, LoadCallback loadCallback, Persistor<T>.ResolveCallback resolveCallback ) {
            this.loadCallback = loadCallback;
            persistor = Persistor<T>.Create( poster, persistentDataPath, EndureStorage.EndureURL, resolveCallback, this.OnLoaded, new Bejeweled.Persistence.Logger() );
        }

        public void Load( Account playerAccount )
        {
            persistor.load( playerAccount );
        }

        public void SaveImmediately( IPersistable data, Account playerAccount )
        {
            Save( data, playerAccount, true );
        }

        public virtual void Save( IPersistable data, Account playerAccount, bool force = false, int saveAttempt = 0 ) {
            if (data == null) {
                return;
            }
            if ( !data.IsDirty( SaveType.Network ) && !force ) {
                return;
            }
            // A call made while another save is pending is dropped, not queued.
            if (isSaveInFlight) { 
                return;
            }
            isSaveInFlight = true;
            
            if ( force ) {
                persistor.forceSave(playerAccount, data as T, (EndureResponseStatus status ) => OnSaveComplete(status, data, playerAccount, saveAttempt) );
            } else {
                persistor.save(playerAccount, data as T, (EndureResponseStatus status ) => OnSaveComplete(status, data, playerAccount, saveAttempt) );
            }
        }

		protected virtual void OnSaveComplete(EndureResponseStatus status, IPersistable data, Account playerAccount, int saveAttempt) {
			// Cleared for every status, so any outcome allows the next save.
			isSaveInFlight = false;
			switch (status) {
			case EndureResponseStatus.AuthenticationError:
                EndureStorage.instance.ShowAuthenticationError();
				break;
			case EndureResponseStatus.RequestLimitExceeded :
				break;
			case EndureResponseStatus.ServerError :
				break;
			case EndureResponseStatus.Success :
				data.MarkNotDirty( SaveType.Network );
				break;
			}
		}

		public virtual void OnLoaded(T newData) {
			// typeof(T) tells the shared callback which persistable arrived.
			loadCallback( typeof ( T ), newData );
		}
	}
}
