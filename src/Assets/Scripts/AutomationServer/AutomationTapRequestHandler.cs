/*
 * Delivers a tap to a UI object and reports Pass or Fail in a Tap response. HandleRequest first
 * raycasts at the request's mapped screen point and picks the first hit whose name matches,
 * ignoring case. Failing that, it scans all objects for an active one, within TOLERANCE of the
 * request's x and y, that holds one of the listed tap-able components. Only when an exception
 * escapes does it scan again and send OnClick to objects at that position. tapTarget decides which
 * object finally receives a click.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;
using AutomationServer.Connections;
using UnityEngine.EventSystems;
using Debug = UnityEngine.Debug;
using Math = System.Math;
using UnityEngine.UI;

namespace Assets.Scripts.AutomationServer
{
    public class AutomationTapRequestHandler
    {
        /// <summary>
        /// World-space distance allowed on each of x and y, so the position scans match only
        /// objects at nearly the exact coordinates; e.g. an object at x 1.00005 matches a request x
        /// of 1.0.
        /// </summary>
        private const double TOLERANCE = 0.0001;

        public AutomationTapRequestHandler()
        {
            
        }

        public AutomationResponseContainer HandleRequest(AutomationTapRequest request)
        {
            bool sentTap = false;
            AutomationResponseContainer responseContainer = new AutomationResponseContainer(new AutomationResponseMessage(AutomationRequestType.Tap));
            try
            {
            	
                if (EventSystem.current != null)
                {
                
                	
                    Vector2? point = AutomationGameObjectUtils.GetPoint(request.RenderInfo, request.X, request.Y, request.Z);
        			PointerEventData pointerEvent = AutomationGameObjectUtils.getPointerEventData(point);
                   	
					
					List<RaycastResult> raycastResults = new List<RaycastResult>();
                    EventSystem.current.RaycastAll(pointerEvent, raycastResults);

					foreach (RaycastResult result in raycastResults)
                    {	
                        // Case-insensitive, so a request name 'playbutton' matches an object named
                        // 'PlayButton'. A null request name throws here and lands in the catch
                        // branch.
                        if (result.gameObject != null && result.gameObject.name.ToLower().Equals(request.Name.ToLower()))
                        {
                        	tapTarget(result.gameObject, pointerEvent);
                            sentTap = true;
                            UnityEngine.Debug.Log("Raycast Tap");
                            break;
                        }
                    }
                    
                    raycastResults.Clear();

					//I say this is a long shot because the GameObject near that position might not be the game object you are expecting.
					if(!sentTap){
				    	// Runs only when the raycast found nothing; the break stops at the first
				    	// qualifying object in GetGameObjects order.
				    	ArrayList gameObjects = AutomationGameObjectUtils.GetGameObjects();
						foreach (GameObject gameObj in gameObjects)
						{
							if (gameObj.transform != null)
						  	{
						  		if (Math.Abs(gameObj.transform.position.x - request.X) <= TOLERANCE)
								{
								    if (Math.Abs(gameObj.transform.position.y - request.Y) <= TOLERANCE)
										{
											if(gameObj.activeInHierarchy){
												
											  // Only objects carrying one of these button, toggle
											  // or intro-page components qualify, so a bare image
											  // at the same position is skipped.
											  if (gameObj.GetComponent<Button>() != null || gameObj.GetComponent<UIButton>() != null || gameObj.GetComponent<Toggle>() != null || gameObj.GetComponent<UIToggle>() != null || gameObj.GetComponent<IntroPage1Controller>() != null || gameObj.GetComponent<IntroPage2Controller>() != null)
											  {
											  	//Calculate position screen point again using calculation to account for difference in screen dimensions.
        								  		Vector2? point2 = AutomationGameObjectUtils.GetPoint(request.RenderInfo, request.X, request.Y, request.Z);
          								  	  	PointerEventData pointerEvent2 = AutomationGameObjectUtils.getPointerEventData(point2);
          								  	  	
          								  	   	UnityEngine.Debug.Log("****GameObjectPosition: " + gameObj.transform + " Request Position: " + point2);
                        					  	tapTarget(gameObj, pointerEvent2);
                                                sentTap = true;
                                                UnityEngine.Debug.Log("Brute force tap");
                                                break;
                                              }
										  }
									  }
				    		  }
				    	}
					}
					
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
                            request.X + ", PosY:" + request.Y + ", PosZ:" + request.Z;
                    }
            }
            catch (Exception ex)
            {
            	 // This scan checks neither activity nor components, uses a strict comparison and
            	 // does not stop at the first match. Every object within TOLERANCE on x and y gets
            	 // OnClick, and any such match turns the response to Pass.
            	 ArrayList gameObjects = AutomationGameObjectUtils.GetGameObjects();
				foreach (GameObject gameObj in gameObjects)
				{
				  if (Math.Abs(gameObj.transform.position.x - request.X) < TOLERANCE)
					{
					    if (Math.Abs(gameObj.transform.position.y - request.Y) < TOLERANCE)
							{
								gameObj.SendMessage ("OnClick");
								responseContainer.ResponseMessage.TextResponseMessage = "Pass";
								UnityEngine.Debug.Log("NGUI tap");
								sentTap = true;
							}
					    
					}
				}
            	// The exception message becomes the reply only when no object was clicked.
            	if(!sentTap){
                responseContainer.ResponseMessage.TextResponseMessage = "Fail \n" + ex.Message;
                }
            }         
            return responseContainer;
        }
        
        /// <summary>
        /// Chooses the receiver. A parent with a Button gets a pointer-click. Otherwise an object
        /// with an intro-page controller raises a FakeCinematicTouchEvent through the app's event
        /// manager instead of a pointer event. Any other object gets the click itself.
        /// </summary>
        private static void tapTarget(GameObject gameObj, PointerEventData pointerEvent){
			GameObject parentGameObject = (gameObj.transform != null && gameObj.transform.parent != null)? gameObj.transform.parent.gameObject : null;
			if(parentGameObject != null && parentGameObject.GetComponent<Button>() != null){
				ExecuteEvents.Execute(parentGameObject, pointerEvent, ExecuteEvents.pointerClickHandler);
				UnityEngine.Debug.Log("Tap on parent GameObject: " + parentGameObject.name + " Child Object: " + gameObj.name);
				
			}else if (gameObj.GetComponent<IntroPage1Controller>() != null || gameObj.GetComponent<IntroPage2Controller>() != null)
            {
            	Bejeweled.App.Instance.EventManager.SendEvent<Bejeweled.Events.FakeCinematicTouchEvent>(new Bejeweled.Events.FakeCinematicTouchEvent());
            }else{
				ExecuteEvents.Execute(gameObj, pointerEvent, ExecuteEvents.pointerClickHandler);
				UnityEngine.Debug.Log("Tap on GameObject: " + gameObj.name );
			}
        }
    }
}
