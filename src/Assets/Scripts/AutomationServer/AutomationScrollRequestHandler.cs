/*
 * Turns a scroll request into simulated drag input on a Unity UI object. StartScroll maps the item
 * point to a screen position and raycasts through the current EventSystem there. It takes the
 * first hit whose name equals the request name. It then builds start and end pointer events from
 * the request's start and end points. These and the target go to an AutomationScrollBehavior added
 * to the first object GetGameObjects returns. After that hand-off no reply is sent here; on every
 * other path StartScroll sends a failure response built by HandleRequest through the connection.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using AutomationServer.Connections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Assets.Scripts.AutomationServer
{
    public class AutomationScrollRequestHandler
    {
        private const float SCROLLINTERVALAMOUNT = 5.0f;

        public AutomationScrollRequestHandler()
        {
        }

        /// <summary>
        /// sentTouch marks the hand-off to the behavior. While it stays false, a 'Fail: Unable to
        /// process scroll' response is sent with any caught exception message appended. A missing
        /// event system, a missing point or no name match leave that suffix empty.
        /// </summary>
        public void StartScroll(AutomationScrollRequest request, IAutomationConnection controller)
        {
            string errorData = string.Empty;
            bool sentTouch = false;
            try
            {

                if (EventSystem.current != null)
                {
                	Debug.Log ("************************* Scroll has an event system");
                
                    // GetPoint uses RenderInfo to map the item's coordinates to a screen position.
                    // A null result skips the raycast and ends in the failure reply.
                    Vector2? scrollFromPosition = AutomationGameObjectUtils.GetPoint(request.RenderInfo, request.ItemX, request.ItemY, request.ItemZ);
                    if (scrollFromPosition.HasValue)
                    {
                    	Debug.Log ("************************* We have a point. Render info: " + request.RenderInfo);
                    	
                        PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
                        pointerEventData.position = scrollFromPosition.Value;
                        // -1 is the pointer id the Unity UI input module uses for the left mouse
                        // button, so receivers see mouse-like input.
                        pointerEventData.pointerId = -1;
                        pointerEventData.pressPosition = scrollFromPosition.Value;
                        List<RaycastResult> raycastResults = new List<RaycastResult>();
                        // RaycastAll fills the list with every UI hit under the point, sorted
                        // nearest first, so the loop below picks the nearest object with the
                        // requested name.
                        EventSystem.current.RaycastAll(pointerEventData, raycastResults);

						Debug.Log ("************************* raycastResults size: "+  raycastResults.Count);
						Debug.Log ("request Name:"+request.Name);
                        foreach (RaycastResult result in raycastResults)
                        {
                        	Debug.Log(result.gameObject.name + " Request Name: " + request.Name);
                            // The name test is exact and case-sensitive.
                            if (result.gameObject != null && result.gameObject.name.Equals(request.Name))
                            {
                            	Debug.Log ("************************* We have a gameObject name that matches the request name");
                            
                                // Start and end go through the same RenderInfo mapping, so delta
                                // is in screen units; e.g. start (100, 400) and end (100, 200)
                                // give delta (0, -200).
                                Vector2 from = AutomationGameObjectUtils.GetPoint(request.RenderInfo, request.StartX, request.StartY, request.StartZ).Value;
                                Vector2 to = AutomationGameObjectUtils.GetPoint(request.RenderInfo, request.EndX, request.EndY, request.EndZ).Value;
                                Vector2 delta = to - from;

                                PointerEventData pointerEventStartDrag = new PointerEventData(EventSystem.current);
                                pointerEventStartDrag.position = from;
                                pointerEventStartDrag.pointerId = -1;
                                pointerEventStartDrag.pointerDrag = result.gameObject;
                                pointerEventStartDrag.button = PointerEventData.InputButton.Left;

                                // The end event carries the whole delta in one step.
                                PointerEventData pointerEventEndDrag = new PointerEventData(EventSystem.current);
                                pointerEventEndDrag.position = to;
                                pointerEventEndDrag.pointerId = -1;
                                pointerEventEndDrag.pointerDrag = result.gameObject;
                                pointerEventEndDrag.delta = delta;
                                pointerEventEndDrag.button = PointerEventData.InputButton.Left;

								ArrayList gameObjects = AutomationGameObjectUtils.GetGameObjects();
								GameObject shim = (GameObject)gameObjects[0];
								AutomationScrollBehavior scrollBehavior = shim.AddComponent<AutomationScrollBehavior>();
                                scrollBehavior.Scroll(request, controller, result.gameObject, pointerEventStartDrag, pointerEventEndDrag);
								// Set only after Scroll returns, so an exception thrown by it
								// still yields the failure reply.
								sentTouch = true;
                                break;
                            }
                        }

                        raycastResults.Clear();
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
                controller.Send(new AutomationJsonWrapper().Serialize(AutomationObjectParser.ToJsonDictionary(this.HandleRequest(request, "Fail: Unable to process scroll " + errorData))));
            }
        }

        /// <summary>
        /// Builds a Scroll-typed response carrying the given text, 'Pass' when no text is passed.
        /// </summary>
        public AutomationResponseContainer HandleRequest(AutomationScrollRequest request, string response = "Pass")
        {
            return new AutomationResponseContainer(new AutomationResponseMessage(AutomationRequestType.Scroll))
            {
                ResponseMessage =
                {
                    TextResponseMessage = response
                }
            };
        }

        /// <summary>
        /// Walks up the transform parents and returns the nearest ancestor holding a ScrollRect. It
        /// returns null when the root is reached without one; the target itself is not checked.
        /// </summary>
        private GameObject FindParentScrollRect(GameObject target)
        {
            GameObject result = null;
            if (target.transform != null && target.transform.parent != null)
            {
                if (target.transform.parent.gameObject.GetComponent<ScrollRect>() != null)
                {
                    result = target.transform.parent.gameObject;
                }
                else
                {
                    result = FindParentScrollRect(target.transform.parent.gameObject);
                }
            }
            
            return result;
        }
    }
}
