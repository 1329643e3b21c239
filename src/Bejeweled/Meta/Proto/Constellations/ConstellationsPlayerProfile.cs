namespace Bejeweled.Meta.Proto.Constellations
{
	/// <summary>
	/// The profile of the constellations game: the basic profile with the player's constellations and
	/// the campaign levels that boosts' tutorials stand in for.
	/// </summary>
	public class ConstellationsPlayerProfile : BasicPlayerProfile
	{
		public readonly ConstellationsController constellationsController;
		public readonly LevelOverrideController levelOverrideController;

		public ConstellationsPlayerProfile(IHeartbeatProvider heartbeatProvider) : base(heartbeatProvider)
		{
			constellationsController = new ConstellationsController(this);
			levelOverrideController = new LevelOverrideController(ProfileData);
		}
	}
}
