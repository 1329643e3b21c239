/*
 * A get-hierarchy request whose GetRequestType returns whatever Type was set, None by default.
 */
namespace Assets.Scripts.AutomationServer
{
	public class AutomationGetGameHierarchyRequest : AutomationRequest
	{
		public AutomationGetGameHierarchyRequest()
		{
		}

		public AutomationRequestType Type { get; set; }

		public AutomationRequestType GetRequestType()
		{
			return Type;
		}
	}
}
