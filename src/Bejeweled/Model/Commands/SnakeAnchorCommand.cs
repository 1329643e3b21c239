/*
 * Board command that moves a snake's nodes to a proposed list of grid positions. It is accepted
 * only when the snake's PositionIsValid approves those positions against the board's cells, and
 * applying it yields a single SnakeAnchorTransition built by the transition factory.
 */
using System.Collections.Generic;
using Bejeweled.Events;
using UnityEngine;

namespace Bejeweled.Model.Commands{
	public class SnakeAnchorCommand : ModelCommand
	{
		private SnakeNodeCollection Snake;
		private List<KeyValuePair<int,int>> ProposedPosition;
		public SnakeAnchorCommand(IModelBoard board, ITransitionFactory transitionFactory, IEffectFactory effectFactory, 
			SnakeNodeCollection snakey, List<KeyValuePair<int,int>> proposedPosition)
			: base(board, transitionFactory, effectFactory,snakey.AttachedCells){

			Snake = snakey;
			ProposedPosition = proposedPosition;
		}
		
		public override bool IsAccepted ()
		{
			return Snake.PositionIsValid(Board.CellCollection(),ProposedPosition);
		}
		
		public override List<IModelTransition> ApplyCommand (IBoardEvent fence)
		{
			IModelTransition t = TransitionFactory.SnakeAnchorTransition(fence,Snake,ProposedPosition);
			return new List<IModelTransition>(){t};		
		}	
	}
}
