/*
 * Builds the reply to a hierarchy request: it takes the objects AutomationGameObjectUtils finds,
 * keeps those without a parent as roots, and walks each root's transform depth-first, describing
 * every object with its render info.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.AutomationServer
{
	// The live object tree: every active root object with its active children, described as
	// AutomationJsonGameObject does.
	public class AutomationGetGameHierarchyRequestHandler
	{
		public AutomationGetGameHierarchyRequestHandler()
		{
		}

		public AutomationResponseContainer HandleRequest()
		{
			var responseContainer = new AutomationResponseContainer(new AutomationResponseMessage(AutomationRequestType.GetMessageHierarchy));
			responseContainer.ResponseMessage.JsonGameObjectList = new List<AutomationJsonGameObject>();
			foreach (GameObject gameObject in AutomationGameObjectUtils.GetGameObjects())
			{
				// Only roots start a walk; children come in through Describe, so no object is
				// listed twice.
				if (gameObject.transform.parent == null)
				{
					responseContainer.ResponseMessage.JsonGameObjectList.Add(Describe(gameObject));
				}
			}
			return responseContainer;
		}

		private static AutomationJsonGameObject Describe(GameObject gameObject)
		{
			var jsonGameObject = new AutomationJsonGameObject(gameObject, AutomationGameObjectUtils.GetRenderInfo(gameObject));
			jsonGameObject.Children = new List<AutomationJsonGameObject>();
			// Recursing in transform order keeps siblings in their hierarchy order in the reply.
			foreach (Transform child in gameObject.transform)
			{
				// An inactive child is skipped with its whole subtree.
				if (child.gameObject.activeInHierarchy)
				{
					jsonGameObject.Children.Add(Describe(child.gameObject));
				}
			}
			return jsonGameObject;
		}
	}
}
