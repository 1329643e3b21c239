namespace Bejeweled.Model.GameElementParameters
{
	/// <summary>
	/// A falling piece and the cell it falls from.
	/// </summary>
	public class FallParameters
	{
		public ModelPiece Piece { get; private set; }
		public ModelCell From { get; private set; }

		public FallParameters(ModelPiece piece, ModelCell from)
		{
			Piece = piece;
			From = from;
		}
	}
}
