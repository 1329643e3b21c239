/*
 * Request built by the parser for a quit key; the dispatcher then calls Application.Quit.
 */
namespace Assets.Scripts.AutomationServer {
	public class AutomationQuitRequest : AutomationRequest {
		public AutomationQuitRequest() {
		}

		public AutomationRequestType Type { get; set; }

		public AutomationRequestType GetRequestType() {
			return Type;
		}
	}
}
