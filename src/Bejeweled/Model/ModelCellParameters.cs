namespace Bejeweled.Model
{
	/// <summary>
	/// What a ModelCell is built from.
	/// </summary>
	public class ModelCellParameters
	{
		public string CellName;
		public int X, Y;
		public IPieceSpawner Spawner;
		public IRandoms RandomSource;
		public bool BlockInitialSpawn;
		public IModelBoard Board;
		public ISequencer SpawnSequencer;
		public Descriptor[] AppendDescriptors;
		public AlchemyStateDescription AlchemyState;
	}
}
