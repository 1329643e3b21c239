/*
 * GET and POST calls whose results arrive through HttpResponseDelegate. The POST overloads add
 * headers, an ITimer, or both, and in the timer overloads the timer comes before the delegate.
 */
using System.Collections.Generic;

namespace LanroNix.Utilities
{
    public interface IHttp
    {
        void Get(string Url, HttpResponseDelegate ResponseDelegate);

        void Post(string Url, string Body, HttpResponseDelegate ResponseDelegate);

        void Post(string Url, string Body, HttpResponseDelegate ResponseDelegate, Dictionary<string, string> headers);

        void Post(string Url, string Body, ITimer timer, HttpResponseDelegate ResponseDelegate);

        void Post(string Url, string Body, ITimer timer, HttpResponseDelegate ResponseDelegate, Dictionary<string, string> headers);
    }
}
