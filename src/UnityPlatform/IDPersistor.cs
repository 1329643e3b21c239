/*
 * Declares a contract of two parameterless methods, each returning a string.
 */
namespace UnityPlatform
{
    public interface IDPersistor
    {
        string GetLocalUID();
        string GetGeneratedGUID();
    }
}
