using System.Collections.Generic;
using System.Linq;
using Bejeweled.Events;
using System;
using UnityEngine;

namespace Bejeweled.Model{
	public class SnakeNode
	{
		public SnakeNode(ModelCell attachedCell, int gridX, int gridY)
		{
			this.AttachedCell = attachedCell;
			this.X = gridX;
			this.Y = gridY;
		}
		public int X{get; private set;}
		public int Y{get; private set;}
		
		public ModelCell AttachedCell {get;private set;}
		
		public void MoveTo(int x, int y)
		{
			X = x;
			Y = y;
			if(AttachedCell!=null){
				AttachedCell.RelocateTo(x,y);
			}
		}
	}
	public class SnakeNodeCollection
	{
		public List<SnakeNode> Nodes;
		public SnakeNodeCollection(List<SnakeNode> nodes)
		{
			this.Nodes = nodes;
			this.AttachedCells = new List<ModelCell>();
			foreach(var node in Nodes){
				if(node.AttachedCell!=null){
					this.AttachedCells.Add(node.AttachedCell);
					node.AttachedCell.Moveable=true;
				}
			}
		}
		
		public List<ModelCell> AttachedCells {get; private set;}
		
		public bool PositionIsValid(ICellCollection neighborhood, List<KeyValuePair<int,int>> proposedPosition)
		{
			// The proposedPosition GUARANTEES an answer for each
			// node in the snake, including those which do not align with an existing cell
			if(proposedPosition.Count != Nodes.Count){
				return false;
			}
			
			// The proposedPosition ALSO strictly requires that the positions
			// of the snake nodes be un-occupied and contiguous.
			// No backtracking is allowed. No duplicate nodes are allowed.
			// And they must match the 1-dimensional distance-1 in either X or Y
			// EXCEPT that a node without an attached cell MAY share the position of the node before it
			HashSet<int> occupied = new HashSet<int>();
			for(int i=0;i<proposedPosition.Count;i++){
				int x = proposedPosition[i].Key;
				int y = proposedPosition[i].Value;
				if(i>0){
					int lastX = proposedPosition[i-1].Key;
					int lastY = proposedPosition[i-1].Value;
					int dist = Mathf.Abs(x-lastX) + Mathf.Abs(y-lastY);
					if(dist==0 && (Nodes[i-1].AttachedCell==null || Nodes[i].AttachedCell==null)){
						// never mind
					}
					else if(dist!=1){
						return false;
					}
				}
				if(Nodes[i].AttachedCell!=null){
					var xyCheck = neighborhood.QueryXY(x,y);
					if(xyCheck!=null && !AttachedCells.Contains(xyCheck)){
						return false;
					}
					int hash = y*1000 + x;
					if(occupied.Contains(hash)){
						return false;
					}
					occupied.Add(hash);
				}
			}
			
			// Not currently checking gameplay rules
			return true;
		}
		
		public bool Reposition(ICellCollection neighborhood,List<KeyValuePair<int,int>> proposedPosition)
		{
			if(!PositionIsValid(neighborhood, proposedPosition)){
				return false;
			}
			
			for(int i=0 ; i<proposedPosition.Count ; i++){
				int x = proposedPosition[i].Key;
				int y = proposedPosition[i].Value;
				Nodes[i].MoveTo(x,y);
			}
			
			return true;
		}
	}
}
