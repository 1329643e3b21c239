/*
 * Reply shape that AutomationRequestHandler serializes: a container holding one message with the
 * request-kind name, a text payload and an optional list of object snapshots.
 */
using System.Collections.Generic;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationResponseContainer
	{
		public AutomationResponseMessage ResponseMessage;

		public AutomationResponseContainer(AutomationResponseMessage responseMessage)
		{
			ResponseMessage = responseMessage;
		}
	}

	public class AutomationResponseMessage
	{
		public string ResquestType;
		public string TextResponseMessage;
		public List<AutomationJsonGameObject> JsonGameObjectList;

		public AutomationResponseMessage(AutomationRequestType automationRequestType)
		{
			ResquestType = automationRequestType.ToString();
		}
	}
}
