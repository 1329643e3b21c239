namespace Bejeweled.Model.GameElementParameters
{
	/// <summary>
	/// What the Starwhal does: how many gems it turns into which kind, after how long an effect.
	/// </summary>
	public class StarwhalParameters
	{
		public int CellsToConvert;
		public Descriptor NewDescriptor;
		public float TimeDelay;
	}
}
