/*
 * Posts a string body to an address and passes the response text to a callback instead of
 * returning it.
 */
using System;

namespace Endure
{
    public interface HttpStringPoster
    {
        void UploadString(string address, string data, Action<string> resultsCallback);
    }
}
