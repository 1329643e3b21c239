namespace Bejeweled.Boost
{
	/// <summary>
	/// How likely a boost's power-up is (named by the Mystery Gem command).
	/// </summary>
	public class PowerUpRatio
	{
	}
}
