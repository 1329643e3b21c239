/// <summary>
/// Holds string constants that game code and the native layer must spell identically: notification
/// names, the keys and result values used in their data dictionaries, and the kinds of sign-in
/// account; because every member is const, its value is copied into each calling assembly at
/// compile time, so changing one also requires rebuilding those callers.
/// </summary>
public class NimbleBridge_Global
{
	
	// Notifications
	
	public const string NIMBLE_ID											= "Nimble";
	public const string NIMBLE_DOMAIN											= "com.ea.nimble";
	/// <summary>
	/// These names share the "nimble.notification." prefix, but the PUSHTNG setup name below does
	/// not.
	/// </summary>
	public const string NOTIFICATION_NETWORK_STATUS_CHANGE						= "nimble.notification.networkStatusChange";
	public const string NOTIFICATION_LANGUAGE_CHANGE 							= "nimble.notification.languageChange";
	public const string NOTIFICATION_LOGIN_STATUS_CHANGE 						= "nimble.notification.loginStatusChange";
	public const string NOTIFICATION_PUSHTNG_SETUP_COMPLETE                     = "nimble.pushtng.componentSetupComplete";
	
	
	
	
	/// <summary>
	/// Keys are matched as exact, case-sensitive strings, so a renamed key must equal the one the
	/// sender writes.
	/// </summary>
	public const string DICTIONARY_KEY_REASON_STRING							= "reason";
	public const string DICTIONARY_KEY_CAUSE_ERROR								= "cause";
	public const string DICTIONARY_KEY_RESULT_BOOLEAN 							= "result";
	public const string DICTIONARY_KEY_ERROR_OBJECT 							= "error";
	public const string DICTIONARY_KEY_STATE_STRING								= "state";
	public const string DICTIONARY_KEY_STATUS_STRING							= "status";
    public const string DICTIONARY_KEY_MODE_STRING                              = "mode";
	// Actual values of the result if it is not a bool
	public const string DICTIONARY_VALUE_RESULT_SUCCESS							= "1"; 
	public const string DICTIONARY_VALUE_RESULT_FAILURE							= "0"; 
	
	
	// Types of authenticators
	public const string AUTHENTICATOR_ANONYMOUS									= "anonymous";
	public const string AUTHENTICATOR_FACEBOOK									= "facebook";
	public const string AUTHENTICATOR_ORIGIN									= "origin";
	
	public const string NOTIFICATION_IDENTITY_AUTHENTICATION_UPDATE				= "nimble.notification.identity.authentication.update";
	public const string NOTIFICATION_IDENTITY_PID_INFO_UPDATE					= "nimble.notification.identity.authenticator.pid.info.update";
	public const string NOTIFICATION_IDENTITY_PERSONA_INFO_UPDATE				= "nimble.notification.identity.authenticator.persona.info.update";
	public const string NOTIFICATION_IDENTITY_USER_INFO_UPDATE					= "nimble.notification.identity.authenticator.user.info.update";
	public const string NOTIFICATION_IDENTITY_MAIN_AUTHENTICATOR_CHANGE			= "nimble.notification.identity.main.authenticator.change";
	
	/// <summary>
	/// These identity keys are camelCase, unlike the all-lowercase keys above.
	/// </summary>
	public const string IDENTITY_DICTIONARY_KEY_AUTHENTICATOR_ID 				= "authenticatorId";
	public const string IDENTITY_DICTIONARY_KEY_PIDMAP_ID						= "pidMapId";

}
