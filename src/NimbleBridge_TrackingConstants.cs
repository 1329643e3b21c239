/// <summary>
/// Defines the string names of standard tracking events and of the keys and attribute that go with
/// them. Every value is built by adding a suffix to one fixed tag, so each name is a compile-time
/// constant such as "NIMBLESTANDARD::SESSION_START". The class holds no state and no methods;
/// callers pass these strings where an event name or parameter key is expected, so all standard
/// names share one recognizable prefix.
/// </summary>
public class NimbleBridge_TrackingConstants
{
	/// <summary>
	/// Because every name below is a const built from this prefix, the joining happens at compile
	/// time and the resulting strings are inlined into calling code; changing the prefix alters
	/// every event and key value, and assemblies that use them see the change only after they are
	/// recompiled.
	/// </summary>
	public const string STANDARD_EVENT_PREFIX = "NIMBLESTANDARD::";

	/// <summary>
	/// Each event value is the prefix plus the text after EVENT_, here giving
	/// "NIMBLESTANDARD::APPSTART_NORMAL"; for every event below the suffix matches the constant
	/// name.
	/// </summary>
	public const string EVENT_APPSTART_NORMAL = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "APPSTART_NORMAL";

	public const string EVENT_APPSTART_AFTERINSTALL = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "APPSTART_AFTERINSTALL";

	public const string EVENT_APPSTART_AFTERUPGRADE = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "APPSTART_AFTERUPGRADE";

	public const string EVENT_APPSTART_FROMPUSH = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "APPSTART_FROMPUSH";

	public const string EVENT_APPSTART_FROMURL = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "APPSTART_FROMURL";

	public const string EVENT_SESSION_START = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "SESSION_START";

	public const string EVENT_APPRESUME_FROMURL = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "APPRESUME_FROMURL";

	public const string EVENT_APPRESUME_NORMAL = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "APPRESUME_NORMAL";

	public const string EVENT_APPRESUME_FROMPUSH = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "APPRESUME_FROMPUSH";

	public const string EVENT_APPRESUME_FROMEBISU = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "APPRESUME_FROMEBISU";

	public const string EVENT_SESSION_TIME = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "SESSION_TIME";

	public const string EVENT_SESSION_END = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "SESSION_END";

	public const string EVENT_USER_REGISTERED = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "USER_REGISTERED";

	/// <summary>
	/// The purchase events and the deferred-purchase outcome events below share the MTX_ stem, so
	/// all of them start with "NIMBLESTANDARD::MTX_" and can be told apart from other events by
	/// that stem alone.
	/// </summary>
	public const string EVENT_MTX_ITEM_BEGIN_PURCHASE = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "MTX_ITEM_BEGIN_PURCHASE";

	public const string EVENT_MTX_ITEM_PURCHASED = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "MTX_ITEM_PURCHASED";

	public const string EVENT_MTX_FREEITEM_DOWNLOADED = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "MTX_FREEITEM_DOWNLOADED";

	public const string EVENT_MTX_PURCHASE_DEFERRED = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "MTX_PURCHASE_DEFERRED";

	public const string EVENT_MTX_DEF_PURCHASE_APPROVED = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "MTX_DEF_PURCHASE_APPROVED";

	public const string EVENT_MTX_DEF_PURCHASE_EXPIRED = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "MTX_DEF_PURCHASE_EXPIRED";

	public const string EVENT_MTX_DEF_PURCHASE_DECLINED = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "MTX_DEF_PURCHASE_DECLINED";

	public const string EVENT_USER_TRACKING_OPTOUT = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "USER_TRACKING_OPTOUT";

	public const string EVENT_TUTORIAL_COMPLETE = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "TUTORIAL_COMPLETE";

	public const string EVENT_LEVEL_UP = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "LEVEL_UP";

	public const string EVENT_PN_DISPLAY_OPT_IN = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "PN_DISPLAY_OPT_IN";

	public const string EVENT_PN_USER_OPT_IN = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "PN_USER_OPT_IN";

	public const string EVENT_PN_SHOWN_TO_USER = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "PN_SHOWN_TO_USER";

	public const string EVENT_PN_USER_CLICKED_OK = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "PN_USER_CLICKED_OK";

	public const string EVENT_IDENTITY_MIGRATION = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "IDENTITY_MIGRATION";

	public const string EVENT_IDENTITY_LOGIN = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "IDENTITY_LOGIN";

	public const string EVENT_IDENTITY_LOGOUT = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "IDENTITY_LOGOUT";

	public const string EVENT_IDENTITY_MIGRATION_STARTED = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "IDENTITY_MIGRATION_STARTED";

	/// <summary>
	/// Key values keep the KEY_ part in their suffix, unlike event values, so this one is
	/// "NIMBLESTANDARD::KEY_USERNAME" and cannot equal any event string here.
	/// </summary>
	public const string KEY_USERNAME = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "KEY_USERNAME";

	public const string KEY_USER_LEVEL = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "KEY_USER_LEVEL";

	public const string KEY_DURATION = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "KEY_DURATION";

	public const string KEY_GAMEPLAY_DURATION = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "KEY_GAMEPLAY_DURATION";

	public const string KEY_MTX_PRICE = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "KEY_MTX_PRICE";

	public const string KEY_MTX_CURRENCY = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "KEY_MTX_CURRENCY";

	public const string KEY_MTX_SELLID = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "KEY_MTX_SELLID";

	public const string KEY_MTX_APPLE_TRANSACTION_ID = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "KEY_MTX_APPLE_TRANSACTION_ID";

	public const string KEY_MTX_EA_TRANSACTION_ID = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "KEY_MTX_EA_TRANSACTION_ID";

	/// <summary>
	/// The value's suffix is KEY_PN_MESSAGE_ID, with an underscore the constant name lacks, so code
	/// that builds or matches the raw string must use that spelling rather than the name.
	/// </summary>
	public const string KEY_PN_MESSAGEID = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "KEY_PN_MESSAGE_ID";

	public const string KEY_MIGRATION_GAME_TRIGGERED = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "KEY_MIGRATION_GAME_TRIGGERED";

	public const string KEY_IDENTITY_PIDMAP_LOGIN = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "KEY_IDENTITY_PIDMAP_LOGIN";

	public const string KEY_IDENTITY_PIDMAP_LOGOUT = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "KEY_IDENTITY_PIDMAP_LOGOUT";

	/// <summary>
	/// This value and the next drop the MAP part of their constant names, giving
	/// "NIMBLESTANDARD::KEY_IDENTITY_SOURCE" and "NIMBLESTANDARD::KEY_IDENTITY_TARGET".
	/// </summary>
	public const string KEY_IDENTITY_MAP_SOURCE = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "KEY_IDENTITY_SOURCE";

	public const string KEY_IDENTITY_MAP_TARGET = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "KEY_IDENTITY_TARGET";

	/// <summary>
	/// Unlike the KEY_ entries, this value keeps neither the NIMBLE_TRACKING_ part of its name nor
	/// a KEY_ tag, yielding "NIMBLESTANDARD::ATTRIBUTE_PROGRESSION_LEVEL".
	/// </summary>
	public const string NIMBLE_TRACKING_ATTRIBUTE_PROGRESSION_LEVEL = NimbleBridge_TrackingConstants.STANDARD_EVENT_PREFIX + "ATTRIBUTE_PROGRESSION_LEVEL";
}
