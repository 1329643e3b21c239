/*
 * Persistence contract on top of Endure's PersistableData. It covers dirtiness checked and cleared
 * per SaveType, a network save policy, data versioning, and hooks that move dictionaries to and
 * from lists for Unity JSON.
 */
using System;
using Endure;

namespace Bejeweled.Persistence
{
    public enum NetworkSavePolicy
    {
        None,
        Bundled,
        Independent
    }

    public enum InventoryMergeType {
        MergeMax,
        ApplyLocalDelta
    }

    /// <summary>
    /// A flags enum: Local is 1 and Network is 2, so Local | Network is 3 and one value can name
    /// both save targets.
    /// </summary>
    [Flags]
    public enum SaveType
    {
        None = 0,
        Local = 1 << 0,
        Network = 1 << 1,
    }

    public interface IPersistable : PersistableData
    {
        void OnDataChanged();

        bool IsDirty(SaveType type);
        void MarkDirty();
        void MarkNotDirty(SaveType type);

        bool IsSecurityEnabled();
        NetworkSavePolicy GetNetworkSavePolicy();

        int GetDataVersion();
        void SetDataVersion(int value);
        int GetCurrentDataVersion();

        bool SupportsUnityJson();
        void ReadDictionariesFromLists();
        void WriteDictionariesToLists();
    }

    public interface IPersistableConsumer
    {
        void OnNetworkDataLoaded(Type type, IPersistable newData);
    }
}
