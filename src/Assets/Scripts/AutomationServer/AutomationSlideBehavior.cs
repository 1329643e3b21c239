/*
 * Plays a timed pointer sequence on one object as a coroutine, then sends the request's response
 * and removes itself. Objects with a DragHandlerHelper get begin-drag, drag and end-drag events
 * half a second apart. Any other object gets pointer-down, then pointer-up one second later.
 */
using System.Collections;
using AutomationServer.Connections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.AutomationServer
{
    public class AutomationSlideBehavior : MonoBehaviour
    {
        public AutomationSlideBehavior()
        {
        }

        public void Slide(AutomationSlideRequest request, IAutomationConnection controller, GameObject parentScrollRect, PointerEventData pointerEventStartDrag, PointerEventData pointerEventEndDrag)
        {
        	// The coroutine runs on the host object this component was added to, not on the slid
        	// object.
        	StartCoroutine(SlideCoroutine(request, controller, parentScrollRect, pointerEventStartDrag, pointerEventEndDrag));
        }

		private IEnumerator SlideCoroutine(AutomationSlideRequest request, IAutomationConnection controller, GameObject parentObject, PointerEventData pointerEventStartDrag, PointerEventData pointerEventEndDrag){
		    if (parentObject.GetComponent<DragHandlerHelper>() != null)
			{
				//First drag
            	ExecuteEvents.Execute(parentObject, pointerEventStartDrag, ExecuteEvents.beginDragHandler);
            	
            	yield return new WaitForSeconds(0.5f);
            
            	//Second Drag
            	ExecuteEvents.Execute(parentObject, pointerEventEndDrag, ExecuteEvents.dragHandler);
            	
            	yield return new WaitForSeconds(0.5f);
            	
            	//Third Drag
        		ExecuteEvents.Execute(parentObject, pointerEventEndDrag, ExecuteEvents.endDragHandler);
			}
			else
			{
				//Press
            	ExecuteEvents.Execute(parentObject, pointerEventStartDrag, ExecuteEvents.pointerDownHandler);
            	
            	yield return new WaitForSeconds(1f);
            
            	//Release
            	ExecuteEvents.Execute(parentObject, pointerEventEndDrag, ExecuteEvents.pointerUpHandler);
			}
			
			// The reply goes through the controller's generic handler only after the last event,
			// so the caller hears back once the slide has played out.
			controller.HandleRequest(request);
		    // Destroy removes only this component; each slide adds a new one.
		    Destroy(this);
		}
    }
}
