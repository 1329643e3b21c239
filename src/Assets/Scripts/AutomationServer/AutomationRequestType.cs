namespace Assets.Scripts.AutomationServer
{
	// The kinds of automation request. A request names its kind by the lower-case name as the first
	// key of its JSON, and again in its "Type" field; None (the default) is an unsupported request.
	public enum AutomationRequestType
	{
		None,
		Error,
		Tap,
		TapMoving,
		GetMessageHierarchy,
		KeepAlive,
		Quit,
		Screenshot,
		Cheat,
		Scroll,
		Slide
	}
}
