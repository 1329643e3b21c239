/*
 * Reads and writes one persistable object per type in a text file under the given data folder.
 * Save writes dirty objects either as Unity JSON behind a fixed marker prefix, after flattening
 * dictionaries to lists, or as a plain JSON dictionary; Load checks for the marker to pick the
 * matching parser and rebuilds the dictionaries afterwards. A missing or unreadable file makes
 * Load return null and, for bundled types, asks the storage layer to resolve against the server on
 * its next save.
 */
using System;
using System.Collections.Generic;

using Endure;
using UnityEngine;
using Bejeweled.Meta;
using Random = UnityEngine.Random;

namespace Bejeweled.Persistence {
	public class LocalPersistor {
		#region constants
		const string UnityJSONPrefixString = "newjson";
		#endregion

		#region private variables
		private string persistentDataPath;
		private readonly FileWrapper fileWrapper;
		private Dictionary<Type, string> Paths = new Dictionary<Type, string>();
		#endregion

		public LocalPersistor(string persistentDataPath) {
			this.persistentDataPath = persistentDataPath;
			fileWrapper = new FileWrapper();
		}

		private string StoragePathFor (Type type) {
			string path;
			if (!Paths.TryGetValue(type, out path)) {
				// The path is the folder plus the type name plus "local.txt", cached so each type
				// builds it once.
				Paths.Add(type, path = System.IO.Path.Combine(persistentDataPath, type.Name + "local.txt"));
			}
			return path;
		}
		
		public T Load<T>()
            where T : class, IPersistable, new() {
            T obj = new T();
			string storagePath = StoragePathFor(typeof(T));
            string serializedText = null;
			try {
				serializedText = fileWrapper.ReadAllText(storagePath);
				// An empty file returns the freshly built default object rather than null.
				if (!string.IsNullOrEmpty(serializedText)) {
                    if( obj.SupportsUnityJson() && serializedText.StartsWith( UnityJSONPrefixString ) )
                    {
                        serializedText = serializedText.Substring( UnityJSONPrefixString.Length );
                        // Fills fields on the new instance; dictionaries exist only after
                        // ReadDictionariesFromLists rebuilds them from the serialized lists.
                        JsonUtility.FromJsonOverwrite( serializedText, obj );
                        obj.ReadDictionariesFromLists();
                        // Data saved without a version field is marked version 0.
                        if( !serializedText.Contains( "\"dataVersion\":" ) )
                        {
                            obj.SetDataVersion( 0 );
                        }
                    } 
                    else 
                    {
                        // Unmarked text is read as a plain JSON dictionary and mapped onto fields.
                        IDictionary<string, object> dictionary = (IDictionary<string, object>)Json.Deserialize(serializedText);

                        // Dirty the version # on legacy persistors that don't have one so they will be saved to the cloud.
                        ObjectParser.setObjectFieldsFromJsonDictionary( obj, dictionary );
                        if( !dictionary.ContainsKey( "dataVersion" ) )
                        {
                            obj.SetDataVersion( 0 );
                        }
                    }
				}
                // We need to merge Bundled Data even if the files don't exist on the local device (on upgrade, individual persistables aren't playwith. A bundled persistable covers all of those)
				else if (obj.GetNetworkSavePolicy() == NetworkSavePolicy.Bundled)
				{
                    // Nothing stored locally for a bundled type, so the next save must merge with
                    // the server's copy.
                    EndureStorage.instance.ForceBundleResolveNextSave();
				}
			} catch (Exception ) {
				// Local File was invalid or not found

				if (obj.GetNetworkSavePolicy() == NetworkSavePolicy.Bundled)
				{
                    EndureStorage.instance.ForceBundleResolveNextSave();
				}

                // For inventory, a failed load also switches the merge mode to MergeMax.
                if( typeof(T) == typeof(InventoryData) )
                {
                    EndureStorage.inventoryMergeType = InventoryMergeType.MergeMax;
                }
				return null;
			}
			return obj;
		}

        public void Save(Type type, IPersistable data, bool force = false) {
            string path = StoragePathFor(type);
            if (data == null) {
                return;
            }

            // Unchanged data is not written unless forced.
            if ( !force && !data.IsDirty( SaveType.Local ) )
            {
                return;
            }

            // Cleanup the dictionary to lists
			string serializedText = string.Empty;
            if( data.SupportsUnityJson() )
            {
                // Must run before ToJson, because only the lists are serialized.
                data.WriteDictionariesToLists();
                serializedText = UnityJSONPrefixString + JsonUtility.ToJson( data );
            }
            else
            {
                serializedText = Json.Serialize( ObjectParser.toJsonDictionary( data ) );
            }

			fileWrapper.WriteAllText(path, serializedText);
            // Only the local flag is cleared; the network flag stays set for the network save.
            data.MarkNotDirty( SaveType.Local );
			App.Instance.PlugIns.SyncFS();
        }
    }
}
