using System;
using System.Collections.Generic;
using Endure;
using UnityEngine;

namespace Bejeweled.Persistence {
	/// <summary>
	/// The cloud save: a NetworkPersistor for each type whose network save policy is not None, on the
	/// player's account at the Endure server's EndureURL. With no URL set, the game saves locally only.
	/// </summary>
	public class EndureStorage : PersistableStorage {
		public static EndureStorage instance;
		public static string EndureURL;
		public static InventoryMergeType inventoryMergeType = InventoryMergeType.ApplyLocalDelta;

		private readonly HttpStringPoster poster;
		private readonly IPersistableConsumer consumer;
		private readonly Dictionary<Type, INetworkPersistor> persistors = new Dictionary<Type, INetworkPersistor>();
		private bool forceBundleResolve;
		private bool resync;

		public EndureStorage(HttpStringPoster poster, IPersistableConsumer consumer) {
			this.poster = poster;
			this.consumer = consumer;
			instance = this;
		}

		private static Account PlayerAccount {
			get { return Account.CreateNoAuth(GamePersistableManager.PlayerID.StringValue); }
		}

		/// <summary>
		/// A type with no local save yet takes the server's copy, if there is one.
		/// </summary>
		public override T HandleNewPersistableCreated<T>(T newPersistable) {
			NetworkPersistor<T> persistor = Add(newPersistable);
			if (persistor != null) {
				persistor.Load(PlayerAccount);
			}
			return newPersistable;
		}

		/// <summary>
		/// Syncs the data with the server from now on; null when it is not saved to the network.
		/// </summary>
		public NetworkPersistor<T> Add<T>(T data) where T : class, IPersistable, new() {
			if (string.IsNullOrEmpty(EndureURL) || data.GetNetworkSavePolicy() == NetworkSavePolicy.None) {
				return null;
			}
			Persistor<T>.ResolveCallback resolve = ((IResolvable<T>)data).GetResolveCallback();
			NetworkPersistor<T> persistor = new NetworkPersistor<T>(Application.persistentDataPath, poster, consumer.OnNetworkDataLoaded, (lastSuccessfulSave, dataSent, dataOnServer) => {
				lastSuccessfulSave.ReadDictionariesFromLists();
				dataOnServer.ReadDictionariesFromLists();
				T resolved = resolve(lastSuccessfulSave, dataSent, dataOnServer);
				resolved.WriteDictionariesToLists();
				return resolved;
			});
			persistors[typeof(T)] = persistor;
			return persistor;
		}

		/// <summary>
		/// Sends what is dirty (everything after a change of ID, and bundled data once asked to resolve it).
		/// </summary>
		public void Save(IDictionary<Type, IPersistable> all) {
			foreach (KeyValuePair<Type, INetworkPersistor> persistor in persistors) {
				IPersistable data = all[persistor.Key];
				if (resync || forceBundleResolve && data.GetNetworkSavePolicy() == NetworkSavePolicy.Bundled) {
					data.MarkDirty();
				}
				data.WriteDictionariesToLists();
				persistor.Value.Save(data, PlayerAccount);
			}
			resync = forceBundleResolve = false;
		}

		public override void HandleChangeID(string oldID, string newID) {
			resync = true;
		}

		public override int GetPriority() {
			return 0;
		}

		public void ForceBundleResolveNextSave() {
			forceBundleResolve = true;
		}

		public void ShowAuthenticationError() {
			Debug.LogError("EndureStorage: the cloud save refused the player's account");
		}
	}
}
