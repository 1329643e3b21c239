namespace Assets.Scripts.AutomationServer
{
	public class AutomationCheatRequest : AutomationRequest
	{
		public AutomationCheatRequest()
		{
		}

		// The key of the cheat to run.
		public string CheatKey { get; set; }

		public AutomationRequestType Type { get; set; }

		public AutomationRequestType GetRequestType()
		{
			return Type;
		}
	}
}
