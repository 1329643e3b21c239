/*
 * Declares a generic contract whose single parameterless method returns a T.
 */
using Chronos;
using Bejeweled.Iap;
using Endure;
using Endure.Assertions;
using Bejeweled.Api;
using Bejeweled;

namespace UnityPlatform
{
    public interface Executable<T>
    {
        T Execute();
    }
}
