using UnityEngine;

namespace Bejeweled.View
{
	/// <summary>
	/// A piece swapped between teleport-linked cells: it goes from one cell to the other over the
	/// teleport duration.
	/// </summary>
	public class TeleportPieceHandler
	{
		private readonly ViewPiece Piece;
		private readonly Vector3 From, To;
		private float Elapsed;

		public TeleportPieceHandler(ViewPiece piece, ViewCell from, ViewCell to)
		{
			Piece = piece;
			From = from.transform.position;
			To = to.transform.position;
		}

		public void OnUpdate(float deltaTime)
		{
			Elapsed += deltaTime;
			Piece.transform.position = Vector3.Lerp(From, To, Elapsed / BoardProperties.Instance.teleportParameters.Duration);
		}
	}
}
