/*
 * Data shapes for a load request: parameters defaulting to include private data, the request
 * fields with execute fixed to "load", and a per-account typed response.
 */
namespace Endure
{
    public class LoadParameters
    {
        public LoadParameters()
        {
            IncludePrivate = true;
        }

        public bool IncludePrivate { get; set; }
    }

    class LoadExecutable
    {
        public string execute = "load";
        public string[] accounts;
        public bool includePrivate = true;
        public string bucket;
        public int v;
    }

    class LoadResponse<T>
    {
        public string account;
        public T dto = default(T);
    }
}
