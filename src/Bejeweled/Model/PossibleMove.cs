namespace Bejeweled.Model
{
	/// <summary>
	/// A swap of two neighbouring cells that makes a match.
	/// </summary>
	public class PossibleMove : IPossibleMove
	{
		private readonly ModelCell CellA, CellB;

		public PossibleMove(ModelCell a, ModelCell b)
		{
			CellA = a;
			CellB = b;
		}

		public ModelCell A() { return CellA; }
		public ModelCell B() { return CellB; }
	}
}
