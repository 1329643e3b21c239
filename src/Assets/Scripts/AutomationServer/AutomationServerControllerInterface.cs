namespace Assets.Scripts.AutomationServer
{
	// The older controller's contract (AutomationServerController in this folder, which stays out of the
	// build: the AutomationServer.Connections controller is built in its place).
	public interface AutomationServerControllerInterface
	{
		void StartServer(int port);

		void SendMessage(string message);

		void HandleRequest(AutomationRequest request);
	}
}
