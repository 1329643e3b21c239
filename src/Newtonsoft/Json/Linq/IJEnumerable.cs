/*
 * Sequence of JSON tokens whose indexer by key yields another token sequence, so lookups can be
 * chained.
 */
using System.Collections.Generic;

namespace Newtonsoft.Json.Linq
{
    public interface IJEnumerable<T> : IEnumerable<T> where T : JToken
    {
        IJEnumerable<JToken> this[object key] { get; }
    }
}
