/*
 * Shows one friend's picture: Awake subscribes to the Facebook manager's picture-loaded event and
 * OnDestroy unsubscribes, while LoadImage records the uid and asks for that picture.
 */
using Bejeweled;
using UnityEngine;
using UnityEngine.UI;

// A friend's picture: the default one until the friend's profile picture comes from the social network.
public class FriendPicture : MonoBehaviour
{
	public string source;
	public RawImage Picture;
	public Texture DefaultTexture;

	private string _uid;

	void Awake()
	{
		SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook).OnSocialNetworkProfilePictureLoaded += HandlePictureLoaded;
	}

	void OnDestroy()
	{
		SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook).OnSocialNetworkProfilePictureLoaded -= HandlePictureLoaded;
	}

	public void LoadDefaultImage()
	{
		_uid = null;
		Picture.texture = DefaultTexture;
	}

	public void LoadImage(string uid)
	{
		_uid = uid;
		SocialFactory.GetSocialNetworkManager(SocialNetwork.Facebook).LoadUserProfilePicture(uid);
	}

	private void HandlePictureLoaded(SocialNetwork network, Texture texture, string uid)
	{
		// The event carries pictures for any uid, so only the one last asked for is applied; after
		// LoadDefaultImage clears the uid, a late answer is ignored.
		if (uid == _uid)
		{
			Picture.texture = texture;
		}
	}

	public void SetAlpha(float alpha)
	{
		Color color = Picture.color;
		color.a = alpha;
		Picture.color = color;
	}
}
