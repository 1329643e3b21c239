/*
 * Object cache tagged with versions. Entries are added with a version and can be checked by key
 * alone or by key and version. Each entry reports its date and version, and GetObject is limited
 * to reference types.
 */
using System;

namespace LanroNix.Utilities
{
    public interface ICache
    {
        void AddObject(string key, object obj, int version);

        T GetObject<T>(string key) where T : class;

        bool ContainsObject(string key);

        bool ContainsObject(string key, int version);

        DateTime GetObjectDate(string key);

        int GetObjectVersion(string key);

        void Clear();
    }
}
