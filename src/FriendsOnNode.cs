using System.Collections.Generic;
using UnityEngine;

// The pictures on a map node: the player's first, then those of the friends whose next level it is,
// each the default picture until its own comes.
public class FriendsOnNode : MonoBehaviour
{
	public FriendPicture PicturePrefab;

	private readonly List<string> _uids = new List<string>();
	private readonly List<FriendPicture> _pictures = new List<FriendPicture>();

	public void AddPlayer(string uid)
	{
		_uids.Insert(0, uid);
	}

	public void AddFriend(string uid)
	{
		_uids.Add(uid);
	}

	public void Refresh()
	{
		foreach (string uid in _uids)
		{
			FriendPicture picture = Instantiate(PicturePrefab, transform, false);
			picture.name = "Friend_" + uid;
			picture.LoadDefaultImage();
			picture.LoadImage(uid);
			_pictures.Add(picture);
		}
	}

	public void Clear()
	{
		_uids.Clear();
		foreach (FriendPicture picture in _pictures)
		{
			Destroy(picture.gameObject);
		}
		_pictures.Clear();
	}
}
