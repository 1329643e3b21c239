namespace Bejeweled.Model
{
	/// <summary>
	/// The gameplay features a board uses.
	/// </summary>
	public class GameplayFeatures : IGameplayFeatures
	{
		public uint Used { get; private set; }

		public void UseFeature(GameplayFeature feature)
		{
			Used |= (uint)feature;
		}
	}
}
