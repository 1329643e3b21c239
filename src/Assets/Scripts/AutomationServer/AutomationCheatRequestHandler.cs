using Bejeweled.Events;

namespace Assets.Scripts.AutomationServer
{
	// Runs a cheat the game offers, named by its key. The game's cheats are events on its event bus;
	// the one it has is the performance metrics toggle.
	public class AutomationCheatRequestHandler
	{
		public AutomationCheatRequestHandler()
		{
		}

		public AutomationResponseContainer HandleRequest(AutomationCheatRequest request)
		{
			var responseContainer = new AutomationResponseContainer(new AutomationResponseMessage(AutomationRequestType.Cheat));
			if (request.CheatKey == typeof(TogglePerformanceMetricsCheat).Name)
			{
				Bejeweled.App.Instance.EventManager.SendEvent(new TogglePerformanceMetricsCheat());
				responseContainer.ResponseMessage.TextResponseMessage = "Pass";
			}
			else
			{
				responseContainer.ResponseMessage.TextResponseMessage = "Fail - unknown cheat: " + request.CheatKey;
			}
			return responseContainer;
		}
	}
}
