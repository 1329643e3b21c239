/*
 * Turns a slide request into simulated pointer input on a named object. StartSlide finds the
 * object by name and builds start and end pointer events. It hands them to an
 * AutomationSlideBehavior on the first object GetGameObjects returns, and that behavior sends the
 * reply later. On every other path a 'Fail: Unable to process slide' response goes out at once
 * through the connection.
 */
using System;
using UnityEngine;
using System.Collections;
using AutomationServer.Connections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Assets.Scripts.AutomationServer
{
    public class AutomationSlideRequestHandler
    {
        public AutomationSlideRequestHandler()
        {
        }

        /// <summary>
        /// With no current EventSystem nothing is tried, and the failure reply has an empty reason.
        /// </summary>
        public void StartSlide(AutomationSlideRequest request, IAutomationConnection controller)
        {
            string errorData = string.Empty;
            bool sentTouch = false;
            try
            {

                if (EventSystem.current != null)
                {
                	Debug.Log ("************************* Slider has an event system");                
              
                	Debug.Log ("************************* We have a point. Render info: " + request.RenderInfo);
                	Debug.Log ("request Name:"+request.Name);
                	
                	// GameObject.Find returns only active objects and matches a name or a
                	// slash-separated path. When several share the name, only one is used.
                	GameObject draggableObject = GameObject.Find(request.Name);
                	if(draggableObject != null){
                		Debug.Log ("************************* We have a gameObject name that matches the request name");
                             
                    	// The start is the object's world x and y, not mapped through RenderInfo,
                    	// and the end is used as given. E.g. an object at (1.0, 2.0) with no end
                    	// point slides to (1.02, 2.02), a delta of (0.02, 0.02).
                    	Vector2 from = new Vector2( draggableObject.transform.position.x, draggableObject.transform.position.y);
              			// A slide to the end point the request gives (another object's position), else a nudge.
              			Vector2 to = request.EndX != 0 || request.EndY != 0 ? new Vector2(request.EndX, request.EndY)
              				: new Vector2( draggableObject.transform.position.x + 0.02f, draggableObject.transform.position.y + 0.02f);
                                
                        Vector2 delta = to - from;

                        PointerEventData pointerEventStartDrag = new PointerEventData(EventSystem.current);
                        pointerEventStartDrag.position = from;
                        pointerEventStartDrag.pointerId = -1;
                        pointerEventStartDrag.pointerDrag = draggableObject.gameObject;
                        pointerEventStartDrag.button = PointerEventData.InputButton.Left;

                        
                        PointerEventData pointerEventEndDrag = new PointerEventData(EventSystem.current);
                        pointerEventEndDrag.position = to;
                        pointerEventEndDrag.pointerId = -1;
                        pointerEventEndDrag.pointerDrag = draggableObject.gameObject;
                        // The end event carries the full delta, matching the single drag step the
                        // behavior sends.
                        pointerEventEndDrag.delta = delta;
                        pointerEventEndDrag.button = PointerEventData.InputButton.Left;
						ArrayList gameObjects = AutomationGameObjectUtils.GetGameObjects();
						GameObject shim = (GameObject)gameObjects[0];
						// A fresh component per request; it destroys itself after replying.
						AutomationSlideBehavior slideBehavior = shim.AddComponent<AutomationSlideBehavior>();
                        slideBehavior.Slide(request, controller, draggableObject, pointerEventStartDrag, pointerEventEndDrag);
                        
						sentTouch = true;
					}
					else{
						// Only this miss gets a named reason; an exception appends its own message
						// instead.
						errorData = "No game object found with name: " + request.Name;
					}
            	}
            }
            catch (Exception ex)
            {
                Debug.Log(ex.Message);
                errorData += ex.Message;
            }

            if (!sentTouch)
            {
                controller.Send(new AutomationJsonWrapper().Serialize(AutomationObjectParser.ToJsonDictionary(this.HandleRequest(request, "Fail: Unable to process slide " + errorData))));
            }
        }

        /// <summary>
        /// Builds a Slide-typed response with the given text, 'Pass' by default.
        /// </summary>
        public AutomationResponseContainer HandleRequest(AutomationSlideRequest request, string response = "Pass")
        {
            return new AutomationResponseContainer(new AutomationResponseMessage(AutomationRequestType.Slide))
            {
                ResponseMessage =
                {
                    TextResponseMessage = response
                }
            };
        }
    }
}
