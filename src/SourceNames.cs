/// <summary>
/// The places in the game that the analytics name as the source of a player's action.
/// </summary>
public static class SourceNames
{
	public const string Map = "Map";
	public const string Constellations = "Constellations";
	public const string FriendsBouquet = "FriendsBouquet";
}
