/*
 * Declares a generic factory contract with a setup step, plus four boolean platform checks.
 */
namespace UnityAdapter 
{
    public interface UnityPlatformContext<T>
    {
        T Create();
        void BuildDependencies();
    }
    public interface UnityPlatformDeterminer
    {
        bool IsIOS();
        bool IsAndroid();
        bool IsWebGL();
        bool IsEditor();
    }
}
