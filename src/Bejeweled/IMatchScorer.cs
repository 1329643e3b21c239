using System.Collections.Generic;
using Bejeweled.Model;
using Bejeweled.View;

namespace Bejeweled
{
	public interface IMatchScorer
	{
		/// <summary>
		/// Score the given list of matches, assuming a consecutive set of regular matches
		/// (ignoring specials; those are handled by the more-specific ScoreDetonation(),
		/// should only be called for consecutive cascades).
		/// </summary>
		int ScoreRegularMatches( List<BoardMatch> matches, int cascadeNumber, HashSet<ModelCell> scoredCells );

		/// <param name="detonator">detonator should be the piece that caused the special
		/// (probably swap target, probably specified earlier in the cascade as a different type).</param>
		/// <param name="deletedCells">Deleted cells should be the collection of cells directly deleted
		/// (e.g. by row, column or blast - if 'detonator' was part of a natural cascade match, 
		/// its cell is in the collection)</param>
		int ScoreDetonation( ModelPiece detonator, List<ModelCell> deletedCells );


		/// <summary>
		/// Score Piece
		/// </summary>
		int BonusPointsForDescriptor(Descriptor pieceDescriptor);
	}
}
