/*
 * Turns a parsed automation request into a JSON reply string. HandleRequest switches on the
 * request's reported type, creates a fresh handler for that type and passes it the cast request.
 * Every branch that yields a container is then flattened by AutomationObjectParser and serialized
 * by AutomationJsonWrapper. The KeepAlive and Quit branches build no container and return an empty
 * string, as does any type the switch does not list.
 */
using System.Collections.Generic;
using AutomationServer.Connections;
using UnityEngine;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationRequestHandler
	{
		public AutomationRequestHandler()
		{
		}

		public string HandleRequest(AutomationRequest request)
		{
			AutomationResponseContainer responseMessage = null;

			if(request != null)
			{
				// Dispatch uses GetRequestType, the Type value the JSON supplied or the enum's
				// zero value, not the object's class, so each cast below needs the two to agree or
				// it throws InvalidCastException.
				switch (request.GetRequestType())
				{
					case AutomationRequestType.GetMessageHierarchy:
						responseMessage = new AutomationGetGameHierarchyRequestHandler().HandleRequest();
						break;
					case AutomationRequestType.Tap:
						responseMessage = new AutomationTapRequestHandler().HandleRequest((AutomationTapRequest)request);
						break;
					case AutomationRequestType.TapMoving:
						responseMessage = new AutomationTapMovingRequestHandler().HandleRequest((AutomationTapMovingRequest)request);
						break;
					case AutomationRequestType.Scroll:
						// The Scroll and Slide handlers receive the text "Pass" as an argument.
						responseMessage = new AutomationScrollRequestHandler().HandleRequest((AutomationScrollRequest)request, "Pass");
						break;
					case AutomationRequestType.Slide:
						responseMessage = new AutomationSlideRequestHandler().HandleRequest((AutomationSlideRequest)request, "Pass");
						break;
					case AutomationRequestType.KeepAlive:
						// No container is made, so the reply is an empty string.
						break;
					case AutomationRequestType.Quit:
						new AutomationQuitRequestHandler().HandleRequest();
						break;
					case AutomationRequestType.Screenshot:
						responseMessage = new AutomationScreenshotRequestHandler().HandleRequest((AutomationScreenshotRequest)request);
						break;
					case AutomationRequestType.Cheat:
						responseMessage = new AutomationCheatRequestHandler().HandleRequest((AutomationCheatRequest)request);
						break;
					case AutomationRequestType.None:
						responseMessage = new AutomationResponseContainer(new AutomationResponseMessage(AutomationRequestType.None));
						responseMessage.ResponseMessage.TextResponseMessage = "Unsupported Request Type or Invalid Json";
						break;
					case AutomationRequestType.Error:
						responseMessage = new AutomationResponseContainer(new AutomationResponseMessage(AutomationRequestType.Error));
						// Overwrites the enum name with the request's full class name, for example
						// Assets.Scripts.AutomationServer.AutomationRequestError.
						responseMessage.ResponseMessage.ResquestType = request.GetType().ToString();
						responseMessage.ResponseMessage.TextResponseMessage = ((AutomationRequestError)request).ErrorMessage;
						break;
				}
			}
			else 
			{
				// Parse returns null when the JSON object has no keys, so {} ends up here as an
				// Error reply.
				responseMessage = new AutomationResponseContainer(new AutomationResponseMessage(AutomationRequestType.Error));
				responseMessage.ResponseMessage.ResquestType = AutomationRequestType.Error.ToString();
				responseMessage.ResponseMessage.TextResponseMessage = "AutomationReuqest was null";
			}
			return SerializeResponseMessageToJson(responseMessage);
		}

		/// <summary>
		/// Returns an empty string for a null container instead of serializing JSON null.
		/// </summary>
		private static string SerializeResponseMessageToJson(AutomationResponseContainer responseMessage)
		{
			string returnMessage = string.Empty;

			if (responseMessage != null)
			{
				// Here we use the object parser because our json library will return empty unless all the fields
				// are public
				IDictionary<string, object> responseJsonDictionary = AutomationObjectParser.ToJsonDictionary(responseMessage);
				var jsonWrapper = new AutomationJsonWrapper();
				returnMessage = jsonWrapper.Serialize(responseJsonDictionary);
			}
			return returnMessage;
		}
	}
}
