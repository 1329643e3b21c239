/*
 * Kinds of social request: ask, gift, invite or charm message, with None for no request.
 */
namespace Lanronix.Facebook
{
    public enum RequestType
    {
        None,
        Ask,
        Gift,
        Invite,
        CharmMessage
    };
}
