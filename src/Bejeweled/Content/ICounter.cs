namespace Bejeweled.Content
{
	/// <summary>
	/// A counter of the player's statistics, counted per profile, app session and game session under its key.
	/// </summary>
	public interface ICounter : IContentItem
	{
	}
}
