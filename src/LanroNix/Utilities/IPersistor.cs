/*
 * Stores objects by key, with Has to check for a key before Read.
 */
namespace LanroNix.Utilities
{
    public interface IPersistor
    {
        void Write(string key, object obj);

        bool Has(string key);

        object Read(string key);
    }
}
