namespace Assets.Scripts.AutomationServer
{
	// A request parsed from the automation client; the handlers switch on its type.
	public interface AutomationRequest
	{
		AutomationRequestType GetRequestType();
	}
}
