namespace Bejeweled
{
	/// <summary>
	/// Whether the player's age allows the social features. The game holds no age gate that would
	/// confirm an age, so it is not confirmed; the features come with a social login instead.
	/// </summary>
	public class AgeCompliance
	{
		static readonly AgeCompliance Instance = new AgeCompliance();

		public static AgeCompliance GetInstance()
		{
			return Instance;
		}

		public bool IsAgeCompliant()
		{
			return false;
		}
	}
}
