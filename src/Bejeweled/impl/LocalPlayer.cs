/*
 * Represents the player on this device. It holds the profile and metagame passed at construction,
 * plus a local identity built over the same profile; all three properties can be set only inside
 * the class.
 */
using UnityEngine;

namespace Bejeweled.impl
{
	public class LocalPlayer : IPlayer
	{

		/// <summary>
		/// Its first name is always the fixed word "You", and its profile is the one the owning
		/// player was built with.
		/// </summary>
		public class LocalIdentity : Bejeweled.Identity.IIdentity
		{
			private Texture2D PlayerPicture;
			private IPlayerProfile PlayerProfile;

			public LocalIdentity (IPlayerProfile profile)
			{
				PlayerProfile = profile;
			}

			#region  IIdentity implementation

			public event Bejeweled.Identity.OnPictureUpdatedDelegate OnPictureUpdated;

			public IPlayerProfile Profile ()
			{
				return PlayerProfile;
			}
		
			public Texture2D Picture ()
			{
				return PlayerPicture;
			}

			public string FirstName ()
			{
				return "You";
			}

			#endregion

		}

		public LocalPlayer (IMetagame metagame, IPlayerProfile profile)
		{
			Profile = profile;
			Metagame = metagame;
			Identity = new LocalIdentity (profile);
		}

		#region  IPlayer implementation

		public IPlayerProfile Profile {
			get;
			private set;
		}

		public IMetagame Metagame {
			get;
			private set;
		}

		public Bejeweled.Identity.IIdentity Identity {
			get;
			private set;
		}

		#endregion
	}
}
