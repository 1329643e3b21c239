/*
 * Result codes for a social request. None means success, so a check for failure compares against
 * None rather than Error.
 */
namespace Lanronix.Facebook
{
    public enum RequestErrorType
    {
        None,			    // No Error (success)
        GiftingInProgress,	// Gifting is already in progress (FB limitation, should be uncommon)
        Error,				// Generic error (network connection errors immediately fail without a dialog/retry)
        UserCanceled,		// User canceled gifting
        Restricted,			// Gifting not allowed because user is restricted
        ExceedLifeTimeLimit,	// Exceed the gifting total limit to a friend.
        ExceedPeriodLimit,	// Exceed the gifting period limit to a friend.
    }
}
