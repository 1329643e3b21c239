/*
 * Performs a scroll as a MonoBehaviour so that a coroutine can spread the pointer events over
 * time, then reports back through the connection and removes itself. Events go only to the given
 * object and do not bubble to its parents. Objects carrying DragHandlerHelper get a begin-drag,
 * drag and end-drag sequence; others get a pointer down followed by a pointer up.
 */
using System.Collections;
using AutomationServer.Connections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationScrollBehavior : MonoBehaviour
	{
		public AutomationScrollBehavior()
		{
		}

		public void Scroll(AutomationScrollRequest request, IAutomationConnection controller, GameObject parentScrollRect, 
			PointerEventData pointerEventStartDrag, PointerEventData pointerEventEndDrag)
		{
			StartCoroutine(ScrollCoroutine(request, controller, parentScrollRect, pointerEventStartDrag, pointerEventEndDrag));
		}

		private IEnumerator ScrollCoroutine(AutomationScrollRequest request, IAutomationConnection controller, GameObject parentObject,
			PointerEventData pointerEventStartDrag, PointerEventData pointerEventEndDrag)
		{
			if (parentObject.GetComponent<DragHandlerHelper>() != null)
			{
				ExecuteEvents.Execute<IBeginDragHandler>(parentObject, pointerEventStartDrag, ExecuteEvents.beginDragHandler);
				// The drag path takes about one second in total: 0.5 s after the begin-drag and
				// 0.5 s after the drag.
				yield return new WaitForSeconds(0.5f);
				ExecuteEvents.Execute<IDragHandler>(parentObject, pointerEventEndDrag, ExecuteEvents.dragHandler);
				yield return new WaitForSeconds(0.5f);
				ExecuteEvents.Execute<IEndDragHandler>(parentObject, pointerEventEndDrag, ExecuteEvents.endDragHandler);
			}
			else
			{
				ExecuteEvents.Execute<IPointerDownHandler>(parentObject, pointerEventStartDrag, ExecuteEvents.pointerDownHandler);
				yield return new WaitForSeconds(1.0f);
				ExecuteEvents.Execute<IPointerUpHandler>(parentObject, pointerEventEndDrag, ExecuteEvents.pointerUpHandler);
			}

			// Runs only after the last event; Destroy(this) then removes this component, not its
			// GameObject.
			controller.HandleRequest(request);
			Destroy(this);
		}
	}
}
