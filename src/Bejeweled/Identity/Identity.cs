namespace Bejeweled.Identity 
{
	using UnityEngine;

	public delegate void OnPictureUpdatedDelegate(Texture2D picture);

	/// <summary>
	/// Public interface for the object that houses the user's identity data. Today that's
	/// things like the user's profile photo, name, profile object, etc. 
	/// </summary>
	public interface IIdentity
	{
		/// <summary>
		/// Allows object to listen for when the user's identity data changes. 
		/// </summary>
		event OnPictureUpdatedDelegate OnPictureUpdated;

		/// <summary>
		/// Gets the user's profile object, which is their account ID and info. 
		/// </summary>
		IPlayerProfile Profile();

		/// <summary>
		/// The user's profile picture, if they have one. 
		/// </summary>
		Texture2D Picture();

		/// <summary>
		/// The user's first name, if they have one. If they signed in anonymously then they
		/// will not have a first name. 
		/// </summary>
		string FirstName();
	}
}
