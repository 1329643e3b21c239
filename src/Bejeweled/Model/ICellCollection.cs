/*
 * Cell queries over the board: by rectangle, by the diagonals through a point, by match to a
 * piece, by coordinate, and fixture or piece censuses by Descriptor. IModelBoard.CellCollection
 * returns one.
 */
using System.Collections.Generic;

namespace Bejeweled.Model
{
    public interface ICellCollection
    {
        List<ModelCell> QueryRect(bool ConstrainX, int minX, int maxX, bool ConstrainY, int minY, int maxY);
        List<ModelCell> QueryDiagonals(int centerX, int centerY);

        List<ModelCell> QueryMatches(ModelPiece piece);
        List<ModelCell> ActiveCells();

        List<IModelFixture> TakeFixtureCensus(Descriptor withDescriptor);
        List<IModelPiece> TakePieceCensus(Descriptor withDescriptor);

        ModelCell QueryXY(int x, int y);
    }
}
