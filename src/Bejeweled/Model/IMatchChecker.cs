/*
 * Checks a cell for a match, either as a bool or as a BoardMatch built with the already resolved
 * cells.
 */
using System.Collections.Generic;

namespace Bejeweled.Model
{
    public interface IMatchChecker
    {
        bool Check(ModelCell cell);
        BoardMatch Check(ModelCell cell, ICollection<ModelCell> resolvedCells);
    }
}
