/*
 * Holds the candidate neighbour cells for one direction and hands them out in rotation, so a
 * direction with several portal destinations cycles through them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Model {
  [System.Serializable] public class ModelNeighborsList {
    
    // The list of directional links from which to select
    private List<ModelCell> neighbors = new List<ModelCell>();
        
    // The index of the link that will be referenced
    private int linkIndex = 0;
    
    public ModelCell GetCurrentNeighbor()  {
      if (neighbors.Count == 0)
        return null;

      // The modulo keeps the ever-growing index in range: with 3 entries, index 4 picks entry 1.
      return neighbors[linkIndex % neighbors.Count];
    }

    public ModelCell GetCurrentNeighborAndMoveNext() {
     if (neighbors.Count == 0)
       return null;

      ModelCell cell = GetCurrentNeighbor();
      linkIndex++;
      return cell;
    }
    
    public void Add(ModelCell neighbor) {
      if (neighbor == null)
        return;
        
      neighbors.Add(neighbor);
    }
    
    public void Clear() {
      linkIndex = 0;
      neighbors.Clear();
    }
  }
}
