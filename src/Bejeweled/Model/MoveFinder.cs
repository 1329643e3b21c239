using System.Collections.Generic;

namespace Bejeweled.Model
{
	/// <summary>
	/// Finds the moves left on a board: every swap of two neighbouring pieces that makes a match or is a
	/// special swap (a hypercube, or two special gems). The
	/// board's moves are found again after cells change.
	/// </summary>
	public class MoveFinder : IMoveFinder
	{
		private readonly ICellCollection Board;
		private readonly IMatchMaker MatchMaker;
		private readonly ISwapEvaluator SpecialSwaps = new SwapEvaluator(null);
		private List<IPossibleMove> Found;

		public MoveFinder(ICellCollection board, IMatchMaker matchMaker)
		{
			Board = board;
			MatchMaker = matchMaker;
		}

		public void AddDirtyCells(IEnumerable<ModelCell> dirtyCells) { Found = null; }
		public void AddDirtyCell(ModelCell dirtyCell) { Found = null; }
		public void ForceFlushes(bool flush) { if (flush) Found = null; }

		public void Update()
		{
			if (Found == null) {
				Found = GetAllPossibleMoves(Board);
			}
		}

		public IEnumerable<IPossibleMove> GetFoundMoves()
		{
			Update();
			return Found;
		}

		public bool NoMovesRemaining(ICellCollection who)
		{
			return GetAllPossibleMoves(who).Count == 0;
		}

		public IPossibleMove ChooseAvailableMove(out IEnumerable<ModelPiece> matchPieces, IMoveChooser chooser)
		{
			Update();
			var pieces = new List<ModelPiece>();
			matchPieces = pieces;
			if (Found.Count == 0) {
				return null;
			}
			IPossibleMove move = Found[chooser.Choose(Found.Count)];
			foreach (BoardMatch match in Try(move.A(), move.B())) {
				match.Cells.ForEach(c => pieces.Add(c == move.A() ? move.B().Piece : c == move.B() ? move.A().Piece : c.Piece));
			}
			return move;
		}

		public List<IPossibleMove> GetAllPossibleMoves(ICellCollection cellCollection)
		{
			var moves = new List<IPossibleMove>();
			foreach (ModelCell cell in cellCollection.ActiveCells()) {
				foreach (ModelCell other in new[] { cell.Right, cell.Down }) {
					if (cell.Piece != null && other != null && other.Piece != null && (Try(cell, other).Count > 0 || SpecialSwaps.Evaluate(cell, other) != null)) {
						moves.Add(new PossibleMove(cell, other));
					}
				}
			}
			return moves;
		}

		public void EvaluateBoard(ICellCollection cellCollection, out int possibleMoves, out int goodMoves, out IPossibleMove bestMove, out int bestMoveScore)
		{
			List<IPossibleMove> moves = GetAllPossibleMoves(cellCollection);
			possibleMoves = moves.Count;
			goodMoves = 0;
			bestMove = null;
			bestMoveScore = 0;
			foreach (IPossibleMove move in moves) {
				int matched = 0;
				Try(move.A(), move.B()).ForEach(m => matched += m.Cells.Count);
				goodMoves += matched > 3 ? 1 : 0;
				if (matched > bestMoveScore) {
					bestMove = move;
					bestMoveScore = matched;
				}
			}
		}

		// The matches the swap of a and b would make (the board is left as it was).
		private List<BoardMatch> Try(ModelCell a, ModelCell b)
		{
			List<BoardMatch> matches;
			a.SwapPieces(b);
			MatchMaker.GetMatches(new HashSet<ModelCell> { a, b }, out matches);
			a.SwapPieces(b);
			return matches;
		}
	}
}
