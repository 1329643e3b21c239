/// <summary>
/// The surprise chicken's treats, which the player feeds it for a prize. The content defines no
/// treats yet, so the player has none, free or not.
/// </summary>
public class SurpriseChickenManager
{
	public static readonly SurpriseChickenManager Instance = new SurpriseChickenManager();

	public bool HasFreeTreats()
	{
		return false;
	}
}
