namespace Bejeweled.Model
{
	/// <summary>
	/// The board's random numbers, from a seed so that a board plays the same way again.
	/// </summary>
	public class Randoms : IRandoms
	{
		private System.Random Source;

		public Randoms(int seed)
		{
			Seed(seed);
		}

		public void Seed(int seed)
		{
			Source = new System.Random(seed);
		}

		public float Range(float min, float max)
		{
			return min + (float)Source.NextDouble() * (max - min);
		}

		public int Range(int min, int max)
		{
			return Source.Next(min, max);
		}
	}
}
