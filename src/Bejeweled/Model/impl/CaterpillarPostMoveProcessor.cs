/*
 * Post-move behaviour for a caterpillar piece. The processor holds a target chosen at random from
 * the unfrozen orthogonal neighbours of the piece's cell. After each match pass it swaps the piece
 * with that target if the two are still swap neighbours, then picks a new target. Every time a
 * target is picked, an orientation bling action is set toward it. The swap, drop and mid-cascade
 * hooks do nothing, and ConnectivityUpdated re-picks the target only when the current one is gone
 * or no longer adjacent.
 */
using System.Collections.Generic;
using Bejeweled.Event;

namespace Bejeweled.Model.impl
{
	public class CaterpillarPostMoveProcessor : IPostMoveProcessor
	{
		private ModelPiece Piece;
		/// <summary>
		/// Null when the owner is null or has no unfrozen neighbour; no swap happens in that case.
		/// </summary>
		private ModelCell NextTarget;
		
		public CaterpillarPostMoveProcessor(IModelBoard board,ModelPiece piece, IBoardEvent why){
			Piece = piece;
			NextTarget = FindCaterpillarTarget(board.CellCollection(),Piece.Owner);
			if(NextTarget!=null){
				board.BlingActionFactory.SetOrientationBlingAction(why,Piece, NextTarget);
			}
		}
		 
		public void Detach()
		{
			
		}
		
		public bool DoSwapTransitions(IModelBoard board,ITransitionFactory transitionFactory, IEffectFactory effectFactory, IViewAction gate, IFenceAction fence, ModelCell a, ModelCell b)
		{
			return false;
		}
		
		public bool DoPostMatchTransitions(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IViewAction gate, IFenceAction fence)
		{
			bool needsSubmit = false;
			IBoardEvent why = null;
			if(NextTarget!=null){
				
				// If the target is still alive, swap the caterpillar with the target
				if(NextTarget.IsSwapNeighborOf(Piece.Owner)){
					// The swap is applied immediately. It becomes the event that the next
					// orientation bling is tied to, and it is added to the fence as a gate when a
					// fence is given.
					var t = transitionFactory.SwapTransition(gate, effectFactory, new List<ModelCell>{Piece.Owner,NextTarget},false,null, false,false,null);
					t.Apply();
					why=t;
					needsSubmit |= true;
					if(fence!=null){
						fence.AddGate(t);
					}
				}
			}
			
			// Now find its new target
			NextTarget = FindCaterpillarTarget(board.CellCollection(),Piece.Owner);
			// A new target is chosen after every match pass, even when no swap took place.
			if(NextTarget!=null){
				board.BlingActionFactory.SetOrientationBlingAction(why, Piece, NextTarget);
			}
			
			// True only when a swap transition was applied in this pass.
			return needsSubmit;
		}
		
		public bool DoPostDropTransitions(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IViewAction gate, IFenceAction fence)
		{
			// UNNECESSARY
			return false;
		}
		
		public bool DoMidCascadeTransitions(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IViewAction gate, IFenceAction fence)
		{
			// UNNECESSARY
			return false;
		}
		
		/// <summary>
		/// Candidates are collected in the order Left, Right, Up, Down, skipping null and frozen
		/// cells. The pick is indexed by owner.Board.Randoms.Range(0, count). For example, with
		/// Left frozen and Down null, the list is [Right, Up] and the range call gets 0 and 2.
		/// </summary>
		private static ModelCell FindCaterpillarTarget(ICellCollection cellCollection, ModelCell owner){
			ModelCell retVal = null;
			if(owner!=null){
				var validDirections = new List<ModelCell>();
				if(owner.Left!=null && !owner.Left.IsFrozen){
					validDirections.Add(owner.Left);
				}

				if(owner.Right!=null && !owner.Right.IsFrozen){
					validDirections.Add(owner.Right);
				}

				if(owner.Up!=null && !owner.Up.IsFrozen){
					validDirections.Add(owner.Up);
				}

				if(owner.Down!=null && !owner.Down.IsFrozen){
					validDirections.Add(owner.Down);
				}

				if(validDirections.Count>0){
					retVal = validDirections[owner.Board.Randoms.Range(0,validDirections.Count)];
				}
			}
			
			return retVal;
		}
		
		public void ConnectivityUpdated(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, IBoardEvent why)
		{
			// Keeps the current target while it is still a swap neighbour, so the orientation is
			// re-set only when a new target is picked.
			if(NextTarget==null || !NextTarget.IsSwapNeighborOf(Piece.Owner)){
				NextTarget = FindCaterpillarTarget(board.CellCollection(),Piece.Owner);
				if(NextTarget!=null){
					board.BlingActionFactory.SetOrientationBlingAction(why,Piece, NextTarget);
				}
			}
		}
	}
}
