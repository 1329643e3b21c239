/*
 * String-keyed dictionary that Unity's JsonUtility can store: the live data sits in a plain
 * Dictionary, which JsonUtility does not serialize, and two serialized parallel lists mirror it.
 * WriteToLists must run before serializing and ReadFromLists after deserializing; between those
 * calls the lists and the dictionary can disagree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Bejeweled.Persistence;

[ System.Serializable ]
public class PersistableDictionary< T > : IPersistableDictionary {
    private Dictionary<string, T> _internalDictionary = new Dictionary<string, T>();
    
    [SerializeField]
    private List<string> DictionaryKeys = new List<string>();
    
    [SerializeField]
    private List<T> DictionaryValues = new List<T>();

    public PersistableDictionary () { }

    public IDictionary GetInternalDictionary () {
        return _internalDictionary;
    }
    
    #region Interface Implementation
    public Dictionary<string, T>.Enumerator GetEnumerator() {
        return _internalDictionary.GetEnumerator();
    }
    
    public ICollection<string> Keys {
        get { return _internalDictionary.Keys; }
    }
    
    public ICollection<T> Values {
        get { return _internalDictionary.Values; }
    }
    
    public T this[string key] {
        // A missing key throws KeyNotFoundException, as Dictionary does; TryGetValue avoids that.
        get { return _internalDictionary[key]; }
        set { _internalDictionary[key] = value; }
    }
    
    public int Count {
        get { return _internalDictionary.Count; }
    }
    
    public bool IsReadOnly {
        get { return false; }
    }
    
    public void Add( string key, T value ) {
        _internalDictionary.Add( key, value );
    }
    
    public bool ContainsKey( string key ) {
        return _internalDictionary.ContainsKey( key );
    }
    
    public bool ContainsValue( T value ) {
        return _internalDictionary.ContainsValue( value );
    }
    
    public bool Remove( string key ) {
        return _internalDictionary.Remove( key );
    }
    
    public bool TryGetValue( string key, out T value ) {
        return _internalDictionary.TryGetValue( key, out value );
    }
    
    public void Clear() {
        _internalDictionary.Clear();
    }
    #endregion
    
    #region UnityJsonFix
    /// <summary>
    /// Reads from lists
    /// </summary>
    public void ReadFromLists () {
        // The rebuild replaces all current content.
        Clear();
        int keyCount = DictionaryKeys.Count;
        // The lists pair up by index, key i with value i, so their lengths must match.
        if ( DictionaryValues.Count != keyCount ) {
            throw new Exception( "Key and value counts do not correspond" );
        }

        for ( int i = 0; i < keyCount; i++ ) {
            // A key repeated in the list makes Add throw.
            Add( DictionaryKeys[ i ], DictionaryValues[ i ] );
        }
    }
    
    /// <summary>
    /// Writes to lists
    /// </summary>
    public void WriteToLists () {
        // Rebuilt from scratch in the dictionary's enumeration order.
        DictionaryKeys.Clear();
        DictionaryValues.Clear();
        foreach ( KeyValuePair<string, T> kvp in _internalDictionary ) {
            DictionaryKeys.Add( kvp.Key );
            DictionaryValues.Add( kvp.Value );
        }
    }
#endregion
}
