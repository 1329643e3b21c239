using System;
using System.Collections.Generic;
using UnityEngine;

// The friends bouquet opened out: a picture for each friend given, in order; closing it tells its owner.
public class FriendsExpandedList : MonoBehaviour
{
	public FriendPicture PictureTemplate;

	public event Action OnClosed;

	public void Show(List<string> friendIds)
	{
		foreach (string uid in friendIds)
		{
			Instantiate(PictureTemplate, PictureTemplate.transform.parent, false).LoadImage(uid);
		}
		PictureTemplate.gameObject.SetActive(false);
	}

	public void Close()
	{
		if (OnClosed != null)
		{
			OnClosed();
		}
		Destroy(gameObject);
	}
}
