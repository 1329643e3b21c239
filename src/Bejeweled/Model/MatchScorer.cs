using System;
using System.Collections.Generic;

namespace Bejeweled.Model
{
	/// <summary>
	/// The points of a move: each piece matched scores PointsPerPiece and its descriptors' bonus, times
	/// the number of the cascade it falls in (the move's own matches are the first); a detonation
	/// scores twice that for each cell it deletes.
	/// </summary>
	public class MatchScorer : IMatchScorer
	{
		public const int PointsPerPiece = 10;
		public const int SpecialGemBonus = 50;
		public const int PointsPerDetonatedCell = 2 * PointsPerPiece;

		public int ScoreRegularMatches(List<BoardMatch> matches, int cascadeNumber, HashSet<ModelCell> scoredCells)
		{
			int points = 0;
			foreach (BoardMatch match in matches) {
				foreach (ModelCell cell in match.Cells) {
					if (cell.Piece != null && (scoredCells == null || scoredCells.Add(cell))) {
						points += PointsPerPiece + PiecePoints(cell.Piece);
					}
				}
			}
			return points * Math.Max(1, cascadeNumber);
		}

		public int ScoreDetonation(ModelPiece detonator, List<ModelCell> deletedCells)
		{
			return PointsPerDetonatedCell * deletedCells.Count;
		}

		public int BonusPointsForDescriptor(Descriptor pieceDescriptor)
		{
			bool special = pieceDescriptor == Descriptors.dFlameGem || pieceDescriptor == Descriptors.dStarGem || pieceDescriptor == Descriptors.dHyperCube;
			return special ? SpecialGemBonus : 0;
		}

		private int PiecePoints(ModelPiece piece)
		{
			int points = 0;
			foreach (Descriptor descriptor in piece.BehaviorDescriptors) {
				points += BonusPointsForDescriptor(descriptor);
			}
			return points;
		}
	}
}
