/*
 * Result codes for an Endure server response: success, NeedsResolve, or a server, authentication
 * or request-limit failure.
 */
namespace Endure
{
    public enum EndureResponseStatus
    {
        Success,
        NeedsResolve,
        ServerError,
        AuthenticationError,
        RequestLimitExceeded
    }
}
