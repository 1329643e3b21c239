using System.Collections.Generic;
using Bejeweled.Model;
using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// The view of one board cell, named after its coordinates ("Cell_x_y", row 0 at the top, the
	/// spawners' row at -1), placed CellSize apart from the board's place, and the view of the piece it
	/// holds.
	/// Actions take their turns on it for its model cell.
	/// </summary>
	public class ViewCell : MonoBehaviour, IWaypoint
	{
		public const float CellSize = 120f;

		public ModelCell Cell { get; private set; }
		public ViewPiece Piece { get; private set; }
		public readonly List<ViewCell> TeleportLinks = new List<ViewCell>();

		public int X { get { return Cell.X; } }
		public int Y { get { return Cell.Y; } }

		public void Bind(ModelCell cell)
		{
			Cell = cell;
			float x, y;
			XYToTransition(cell.X, cell.Y, out x, out y);
			transform.position = new Vector3(x, y, 0);
			UpdateName();
		}

		// Named after where the model's cell is now (a conveyor moves it), with its piece.
		public void UpdateName()
		{
			name = "Cell_" + Cell.X + "_" + Cell.Y;
			if (Piece != null) {
				Piece.UpdateName();
			}
		}

		// A cell's place in the world, and back.
		public static void XYToTransition(int x, int y, out float tx, out float ty)
		{
			Vector3 board = ViewBoard.Instance.transform.position;
			tx = board.x + x * CellSize;
			ty = board.y - y * CellSize;
		}

		public static void TransitionToXY(Vector3 position, out int x, out int y)
		{
			Vector3 local = position - ViewBoard.Instance.transform.position;
			x = Mathf.RoundToInt(local.x / CellSize);
			y = Mathf.RoundToInt(-local.y / CellSize);
		}

		public static void TransitionToXY(Transform transform, out int x, out int y)
		{
			TransitionToXY(transform.position, out x, out y);
		}

		public void LocationIsDirty()
		{
			UpdateName();
		}

		public void AttachPiece(ViewPiece piece)
		{
			if (piece.Owner != null && piece.Owner != this && piece.Owner.Piece == piece) {
				piece.Owner.Piece = null;
			}
			Piece = piece;
			piece.Owner = this;
			piece.transform.SetParent(transform, true);
			piece.UpdateName();
		}

		public void DetachPiece()
		{
			if (Piece != null && Piece.Owner == this) {
				Piece.Owner = null;
			}
			Piece = null;
		}

		// No waypoints above the spawner: a piece spawns on the cell.
		public IWaypoint GetSpawnWaypoint(int stack)
		{
			return null;
		}

		public IViewActionSource ActionSource { get { return Cell; } }
		public bool IsReadyForAction(IViewAction action) { return ViewAction.IsFree(Cell, action); }
		public void BeginAction(IViewAction action) { ViewAction.Begin(Cell, action); }
		public void ReleaseFromAction(IViewAction action) { if (Cell.CurrentAction == action) Cell.CurrentAction = null; }

		public Vector3 Position { get { return transform.position; } }
		public string Name { get { return name; } }
		public bool HasTeleportLink() { return TeleportLinks.Count > 0; }
	}
}
