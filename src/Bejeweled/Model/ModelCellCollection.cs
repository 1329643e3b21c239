/*
 * Answers position, match and descriptor queries over a fixed list of cells, scanning the whole
 * list on every call. Single-cell lookups such as neighbour resolution go through QueryXY, which
 * is built on QueryRect.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Bejeweled.Model {
  // A collection of cells that answers queries about the contained cells
  public class ModelCellCollection: ICellCollection
  {
    // =========================================================================
    public List<ModelCell> Cells;
    
    // =========================================================================
    public ModelCellCollection(List<ModelCell> cells) {
      // The list is kept, not copied, and ActiveCells hands out that same list.
      Cells = cells;
    }
    
    // =========================================================================
    public List<ModelCell> QueryRect(bool ConstrainX, int minX, int maxX, bool ConstrainY, int minY, int maxY) {
      List<ModelCell> overlaps = new List<ModelCell>();
      
      foreach (ModelCell cell in Cells) {
        // Bounds are inclusive, and an unconstrained axis ignores its min and max. With minX 2 and
        // maxX 4, cells with X of 2, 3 and 4 are kept.
        if (ConstrainX && (cell.X < minX || cell.X > maxX)) {
          continue;
        }
        
        if (ConstrainY && (cell.Y < minY || cell.Y > maxY)) {
          continue;
        }
        
        overlaps.Add(cell);
      }
      
      return overlaps;
    }
    
    public List<ModelCell> QueryMatches(ModelPiece piece) {
      List<ModelCell> result = new List<ModelCell>();
      foreach (ModelCell cell in Cells) {
        if (cell.MatchesPiece(piece))
          result.Add(cell);
      }
      
      return result;
    }
    
    public List<ModelCell> ActiveCells() {
      return Cells;
    }
    
    public List<IModelFixture> TakeFixtureCensus(Descriptor withDescriptor) {
      List<IModelFixture> fixtureCensus = new List<IModelFixture>();
      foreach (ModelCell cell in Cells) {
        if (cell.Fixture != null && cell.Fixture.HasDescriptor(withDescriptor)) {
          fixtureCensus.Add(cell.Fixture);
        }
      }
      
      return fixtureCensus;
    }
    
    public List<IModelPiece> TakePieceCensus(Descriptor withDescriptor) {
      List<IModelPiece> pieceCensus = new List<IModelPiece>();
      foreach (ModelCell cell in Cells) {
        if (cell.Piece != null && cell.Piece.HasDescriptor(withDescriptor)) {
          pieceCensus.Add(cell.Piece);
        }
      }
      
      return pieceCensus;
    }
    
    public ModelCell QueryXY(int x, int y) {
      List<ModelCell> cell = QueryRect(true, x, x, true, y, y);
      
      // With several cells on one position, the earliest in the list wins; no match gives null.
      if (cell.Count >= 1)
        return cell[0];
      else
        return null;
    }
    
    public List<ModelCell> QueryDiagonals(int x, int y) {
      List<ModelCell> overlaps = new List<ModelCell>();
      
      foreach (ModelCell cell in Cells) {
        int dx = cell.X - x;
        int dy = cell.Y - y;
        
        // Keeps cells on both diagonals through (x, y), including the cell at (x, y) itself. From
        // (3,3), the cells at (1,1) and (5,1) pass but (4,3) does not.
        if (Mathf.Abs(dx) == Mathf.Abs(dy)) {
          overlaps.Add(cell);
        }
      }
      
      return overlaps;
    }
  }
}
