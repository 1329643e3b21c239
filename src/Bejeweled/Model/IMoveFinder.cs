/*
 * Takes dirty cells and an Update call, and answers with found moves, a no-moves check, a move
 * chosen through an IMoveChooser, or every possible move.
 */
using Bejeweled.Model;
using System.Collections.Generic;

namespace Bejeweled.Model
{
    public interface IMoveFinder
    {
        void AddDirtyCells(IEnumerable<ModelCell> dirtyCells);
        void AddDirtyCell(ModelCell dirtyCell);
        void Update();

        bool NoMovesRemaining(ICellCollection who);

        void ForceFlushes(bool flush);
        IEnumerable<IPossibleMove> GetFoundMoves();

        IPossibleMove ChooseAvailableMove(out IEnumerable<ModelPiece> matchPieces, IMoveChooser chooser);

        List<IPossibleMove> GetAllPossibleMoves(ICellCollection cellCollection);

        /// <summary>
        /// Returns all results through out parameters: move counts, the best move and its score.
        /// </summary>
        void EvaluateBoard(ICellCollection cellCollection, out int possibleMoves, out int goodMoves, out IPossibleMove bestMove, out int bestMoveScore);
    }
}
