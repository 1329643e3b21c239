/*
 * Collects BoardMatches for a set of cells, or just tests a list or one cell for a match.
 */
using System.Collections.Generic;

namespace Bejeweled.Model
{
    public interface IMatchMaker
    {
        bool GetMatches(HashSet<ModelCell> InputCells, out List<BoardMatch> BoardMatches);
		bool TestMatches(List<ModelCell> InputCells);
        bool TestMatch(ModelCell InputCell);
    }
}
