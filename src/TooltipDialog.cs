/*
 * Builds a tooltip by instantiating text rows from one of two templates into a layout group, then
 * grows the background to fit one frame later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class TooltipDialog : MonoBehaviour
{
	public Image backgroundImage;
	public LayoutGroup textLayoutGroup;
	public GameObject textTemplate;
	public GameObject textWithTitleTemplate;

	/// <summary>
	/// True while a resize is pending, so several rows added in one frame share one resize.
	/// </summary>
	bool coroutineStarted;
	
	public void AddStringWithTitle(string stringToAdd, string title)
	{
		GameObject newText = GameObject.Instantiate(textWithTitleTemplate) as GameObject;
		SetupTemplate(newText, stringToAdd, title);
	}

	public void AddString(string stringToAdd)
	{
		GameObject newText = GameObject.Instantiate(textTemplate) as GameObject;
		SetupTemplate(newText, stringToAdd);
	}

	void SetupTemplate(GameObject textObject, string stringToAdd, string title = "")
	{
		textObject.SetActive(true);
		TooltipText text = textObject.GetComponent<TooltipText>();
		text.SetText(stringToAdd, title);
		// Passing false keeps local layout values so the layout group positions the row.
		textObject.transform.SetParent(textLayoutGroup.transform, false); 
		

		if(!coroutineStarted)
	    {
	    	StartCoroutine("ResizeBackgroundNextFrameCoroutine");
		}
	}

	IEnumerator ResizeBackgroundNextFrameCoroutine()
    {
    	coroutineStarted = true;
    	// Waits a frame so the layout group has its new size. The group's height is added to the
    	// current background height: background 40 and group 100 give 140.
    	yield return null;
    	Vector2 backgroundSizeDelta = backgroundImage.transform.GetComponent<RectTransform>().sizeDelta;
    	backgroundSizeDelta.y = backgroundSizeDelta.y + textLayoutGroup.transform.GetComponent<RectTransform>().sizeDelta.y;
    	backgroundImage.transform.GetComponent<RectTransform>().sizeDelta = backgroundSizeDelta;
    	coroutineStarted = false;
	}
}
