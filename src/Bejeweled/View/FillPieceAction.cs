/*
 * Creates a piece's view for the first fill and seats it centred in its cell's view, finishing in
 * the same frame it starts.
 */
using Bejeweled.Model;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// A piece of the board's first fill: its view is made in its cell.
	/// </summary>
	public class FillPieceAction : ViewAction
	{
		private readonly ISpawnablePiece Spawn;
		private readonly ModelPiece PieceHandle;
		private readonly ModelCell AtHandle;

		public FillPieceAction(ViewBoard board, IBoardEvent fence, ISpawnablePiece spawn, ModelPiece piece, ModelCell at) : base(board, fence)
		{
			Spawn = spawn;
			// Both handles are queued here, so the order in which actions are made is the order in
			// which they get the cell.
			PieceHandle = Prepare(piece);
			AtHandle = Prepare(at);
		}

		public override bool ViewIsReady()
		{
			return IsReady(AtHandle);
		}

		public override void OnStart()
		{
			ViewPiece view = ViewPiece.CreateAction(Spawn.Prefab(), PieceHandle);
			// The new view is held by this action before it is attached to the cell.
			view.BeginAction(this);
			Activate(AtHandle).AttachPiece(view);
			view.transform.localPosition = Vector3.zero;
			FinishAction();
		}
	}
}
