using System.Collections;

namespace Newtonsoft.Json.Utilities
{
#if !(NET35 || NET20 || PORTABLE40)
    internal interface IWrappedCollection : IList
    {
        object UnderlyingCollection { get; }
    }
#endif
}
