/*
 * Animates a scramble: at start each piece view is reparented to the cell the model now gives it,
 * then moves linearly from where it stood to that cell over ScrambleTime, finishing once the
 * fraction reaches 1.
 */
using System.Collections.Generic;
using Bejeweled.Model;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The board's pieces scrambled: each piece's view moves, over the board's scramble time, to the
	/// cell the model put it in.
	/// </summary>
	public class ScrambleAction : ViewAction
	{
		private readonly Dictionary<ModelCell, ModelPiece> Placement = new Dictionary<ModelCell, ModelPiece>();
		private readonly Dictionary<ViewPiece, Vector3> From = new Dictionary<ViewPiece, Vector3>();
		private float Elapsed;

		public ScrambleAction(ViewBoard board, IBoardEvent fence, IEnumerable<ModelCell> cells) : base(board, fence)
		{
			foreach (ModelCell cell in cells) {
				// Reads cell.Piece when the action is made, so the placement is the model's state
				// at that moment; a repeated cell overwrites its earlier entry.
				Placement[Prepare(cell)] = Prepare(cell.Piece);
			}
		}

		public override bool ViewIsReady()
		{
			foreach (KeyValuePair<ModelCell, ModelPiece> place in Placement) {
				if (!IsReady(place.Key) || !IsReady(place.Value)) {
					return false;
				}
			}
			return true;
		}

		public override void OnStart()
		{
			foreach (KeyValuePair<ModelCell, ModelPiece> place in Placement) {
				ViewPiece piece = Activate(place.Value);
				// The world position is captured before AttachPiece, so the move starts from where
				// the piece stood whatever the reparenting does to it.
				From[piece] = piece.transform.position;
				Activate(place.Key).AttachPiece(piece);
			}
		}

		public override void OnUpdate(float deltaTime)
		{
			Elapsed += deltaTime;
			// E.g. with a ScrambleTime of 0.5 and 0.2 s elapsed, alpha is 0.4; the clamp holds it
			// at 1 once time runs past.
			float alpha = Mathf.Clamp01(Elapsed / BoardProperties.Instance.ScrambleTime);
			foreach (KeyValuePair<ViewPiece, Vector3> move in From) {
				// The end point is read from Owner every frame instead of being stored at start.
				move.Key.transform.position = Vector3.Lerp(move.Value, move.Key.Owner.transform.position, alpha);
			}
			if (alpha >= 1f) {
				FinishAction();
			}
		}
	}
}
