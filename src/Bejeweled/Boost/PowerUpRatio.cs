using System;

namespace Bejeweled.Boost
{
	/// <summary>
	/// How likely a boost's power-up is (named by the Mystery Gem command): its weight among the others.
	/// </summary>
	[Serializable]
	public class PowerUpRatio
	{
		public BoostEnum PowerUp;
		public float Ratio;

		public PowerUpRatio(BoostEnum powerUp, float ratio)
		{
			PowerUp = powerUp;
			Ratio = ratio;
		}
	}
}
