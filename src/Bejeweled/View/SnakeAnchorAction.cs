using System.Collections.Generic;
using Bejeweled.Model;
using Bejeweled.View;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// Waits for a view snake group to finish its shuffling action.
	/// </summary>
	public class SnakeAnchorAction : GenericAction
	{
		/// <summary>
		/// Anchor constructor
		/// </summary>
		/// <param name='ViewBoard'>
		/// View board.
		/// </param>
		/// <param name='fence'>
		/// Board event.
		/// </param>
		/// <param name='snakey'>
		/// Model snake.
		/// </param>
		public SnakeAnchorAction(ViewBoard ViewBoard, IBoardEvent fence, SnakeNodeCollection snakey)
			: base(ViewBoard, fence)
		{
			Snake = snakey;
			UseHandles(Snake.AttachedCells);
		}

		/// <summary>
		/// Sets up the view snake for the input model snake.
		/// </summary>
		public override void ActivateView()
		{
			base.ActivateView();
			
			ViewSnake = Board.SnakeGroupFromHandle(Snake);
		}
		
		/// <summary>
		/// On Start method.
		/// Nothing to do here.
		/// </summary>
		public override void OnStart()
		{
		}
		
		/// <summary>
		/// On Update method.
		/// Update plays the sliding action.
		/// </summary>
		/// <param name='deltaTime'>
		/// Delta time of frame.
		/// </param>
		public override void OnUpdate(float deltaTime)
		{
			if (ViewSnake.ActionFinished())
			{
				FinishAction();
			}
		}
		
		/// <summary>
		/// On final method.
		/// Nothing to do here.
		/// </summary>
		public override void OnFinish()
		{
		}
		
		/// <summary>
		/// Snake associated with this snake anchor action.
		/// </summary>
		private SnakeNodeCollection Snake;
		
		/// <summary>
		/// Runtime just in time lookup of view snake.
		/// </summary>
		private SnakeGroup ViewSnake;
		
		/// <summary>
		/// All model cell handles available for target.
		/// </summary>
		private IEnumerable<ModelCell> ModelCells;
	}
}
