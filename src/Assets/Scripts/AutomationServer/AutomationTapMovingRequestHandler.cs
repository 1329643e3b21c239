/*
 * Taps an object found by name rather than by position, so the tap follows wherever the object
 * currently is. The handler offsets the object's current world position, maps it to a screen point
 * and builds a pointer event. It sends a pointer-click to the parent when the parent has a Button,
 * otherwise to the object itself. The outcome comes back as a TapMoving response holding 'Pass' or
 * a 'Fail' text.
 */
using System;
using UnityEngine;
using System.Diagnostics;
using AutomationServer.Connections;
using UnityEngine.EventSystems;
using Debug = UnityEngine.Debug;
using Math = System.Math;
using UnityEngine.UI;

namespace Assets.Scripts.AutomationServer
{
    public class AutomationTapMovingRequestHandler
    {
        public AutomationTapMovingRequestHandler()
        {
            
        }

        public AutomationResponseContainer HandleRequest(AutomationTapMovingRequest request)
        {
            bool sentTap = false;
            AutomationResponseContainer responseContainer = new AutomationResponseContainer(new AutomationResponseMessage(AutomationRequestType.TapMoving));
			
			
            try
            {
                if (EventSystem.current != null)
                {
             		GameObject clickedGameObject = GameObject.Find(request.Name);
             		if(clickedGameObject != null && clickedGameObject.transform != null ){
        				// Both x and y are shifted by 0.7 before mapping through RenderInfo; e.g.
        				// an object at (2.0, 3.0, 0) is tapped at the screen point for (2.7, 3.7,
        				// 0).
        				Vector2? point = AutomationGameObjectUtils.GetPoint(request.RenderInfo, clickedGameObject.transform.position.x+ 0.7f, clickedGameObject.transform.position.y + 0.7f, clickedGameObject.transform.position.z);
        				PointerEventData pointerEvent = AutomationGameObjectUtils.getPointerEventData(point);
        				// A null event leaves sentTap false and gives the failure text.
        				if(pointerEvent != null){
        					GameObject parentGameObject = (clickedGameObject.transform != null && clickedGameObject.transform.parent != null)? clickedGameObject.transform.parent.gameObject : null;
        					// A Button on the parent takes the click in place of the object.
        					if(parentGameObject != null && parentGameObject.GetComponent<Button>() != null){
        						ExecuteEvents.Execute(parentGameObject, pointerEvent, ExecuteEvents.pointerClickHandler);
        					}
        					else{
        						ExecuteEvents.Execute(clickedGameObject, pointerEvent, ExecuteEvents.pointerClickHandler);
        					}
        					sentTap = true;
        				}
        			}
        			
                    if (sentTap)
                    {
                        responseContainer.ResponseMessage.TextResponseMessage = "Pass";
                    }
                    else
                    {
                        responseContainer.ResponseMessage.TextResponseMessage =
                            "Fail - tap not sent. Name:" + request.Name + ", Type:" + request.Type.ToString() + ", PosX:" +
                            request.X + ", PosY:" + request.Y + ", PosZ:" + request.Z+ " RenderInfo:" + request.RenderInfo;
                    }
                }
                else
                {
                    responseContainer.ResponseMessage.TextResponseMessage = "Fail - EventSystem.current != null";
                }
                
            }
            catch (Exception ex)
            {
                // Any exception replaces the response text with its message.
                responseContainer.ResponseMessage.TextResponseMessage = "Fail \n" + ex.Message;
            }
            
            
            return responseContainer;
        }
    }
}
