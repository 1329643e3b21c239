using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Endure;
using UnityEngine;

namespace Bejeweled.Persistence {
	/// <summary>
	/// The player's saved data: one object of each persistable type, loaded from its local save (and
	/// kept in sync with the cloud save when EndureStorage.EndureURL is set), or new. What is dirty is
	/// saved on a beat and when the game quits. Lives on the App object.
	/// </summary>
	public class GamePersistableManager : MonoBehaviour, IPersistableConsumer, HttpStringPoster {
		private const float SaveInterval = 10f;

		private static LocalPersistor local;
		private static EndureStorage storage;
		private static readonly Dictionary<Type, IPersistable> persistables = new Dictionary<Type, IPersistable>();

		/// <summary>
		/// The save identity: the device GUID, or the social id it was changed to.
		/// </summary>
		public static ID PlayerID { get; private set; }

		private void Awake() {
			persistables.Clear();
			local = new LocalPersistor(Application.persistentDataPath);
			storage = new EndureStorage(this, this);
			PlayerID = new ID { StringValue = new MobileIDPersistor().GetLocalUID() };
			InvokeRepeating("SaveBeat", SaveInterval, SaveInterval);
		}

		public static T Get<T>() where T : class, IPersistable, new() {
			IPersistable data;
			if (!persistables.TryGetValue(typeof(T), out data)) {
				T loaded = local.Load<T>();
				if (loaded == null) {
					data = storage.HandleNewPersistableCreated(new T());
				} else {
					data = loaded;
					if (storage.Add(loaded) != null) {
						loaded.MarkDirty();
					}
				}
				persistables[typeof(T)] = data;
			}
			return (T)data;
		}

		public static void Save() {
			foreach (KeyValuePair<Type, IPersistable> data in persistables) {
				local.Save(data.Key, data.Value);
			}
			storage.Save(persistables);
		}

		public static void ChangeID(string id) {
			string oldID = PlayerID.StringValue;
			PlayerID.StringValue = id;
			local.Save(typeof(ID), PlayerID, true);
			storage.HandleChangeID(oldID, id);
			Save();
		}

		public static void RevertToGUID() {
			ChangeID(new MobileIDPersistor().GetGeneratedGUID());
		}

		/// <summary>
		/// The server's copy, or the copy resolved with it, goes into the object the game holds.
		/// </summary>
		public void OnNetworkDataLoaded(Type type, IPersistable newData) {
			IPersistable data = persistables[type];
			if (!ReferenceEquals(data, newData)) {
				JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(newData), data);
				data.ReadDictionariesFromLists();
			}
			local.Save(type, data, true);
		}

		public void UploadString(string address, string data, Action<string> resultsCallback) {
			StartCoroutine(Upload(address, data, resultsCallback));
		}

		private IEnumerator Upload(string address, string data, Action<string> resultsCallback) {
			WWW www = new WWW(address, Encoding.UTF8.GetBytes(data));
			yield return www;
			resultsCallback(www.error == null ? www.text : null);
		}

		private void SaveBeat() {
			Save();
		}

		private void OnApplicationQuit() {
			Save();
		}
	}
}
