/*
 * Selects one of two bundling modes for gift requests; each mode is described beside its value.
 */
namespace Lanronix.Facebook
{
    /// <summary>
    /// Defines how gifting items will be grouped.
    /// </summary>
    public enum GiftGroupType
    {
        GroupByItem,    // gifting items will be conbined to one request which contains many items to all users
        GroupByUser     // gifting items will be combined to one request which contains many items to different users, 1 user vs 1 item
    }
}
