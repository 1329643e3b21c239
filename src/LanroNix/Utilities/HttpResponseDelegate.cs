/*
 * Receives an HTTP status code and the response body as a string.
 */
namespace LanroNix.Utilities
{
    public delegate void HttpResponseDelegate(int status, string body);
}
