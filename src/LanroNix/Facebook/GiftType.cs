/*
 * Gift kinds. None and Default are separate values even though None is described as the same as
 * Default, so a switch over them must handle both.
 */
namespace Lanronix.Facebook
{
    public enum GiftType
    {
        None,		  // No Gift specified, same as Default
        Treat,		// Gift the recipient a treat
        Life,		  // Gift the recipient a life
        All,		  // Gift the recipient giftGroupType_GroupByUser and everything else
        Default,	// Default as specified in Gifting.cs
        GiftOfTheDay,	// Gift of the Day mode
        CharmMessage	// Charm Message only
    };
}
