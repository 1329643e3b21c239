/// <summary>
/// The surprise chicken's free treats, beside the crafted ones the player feeds it for a prize. The
/// content defines no free treats yet, so the player has none.
/// </summary>
public class SurpriseChickenManager
{
	public static readonly SurpriseChickenManager Instance = new SurpriseChickenManager();

	public bool HasFreeTreats()
	{
		return false;
	}
}
