/*
 * Waits Delay seconds, then kicks upward the pieces in a three-column band around the piece that
 * started the attached explosion, including pieces still queued to fall from spawn points. It
 * reads that initiator from a sibling ViewEffect and does nothing if either is missing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Bejeweled.View
{
	public class VerticalKick : MonoBehaviour
	{
		public float MaxInitialVelocity = 10f;
		public float Delay = 0.2f;

		public class KickRecord
		{
			public Transform Kickee;
			public float VerticalVelocity;
			public Vector3 LastDisplacement;
		}
		void Start()
		{
			StartCoroutine(Pause());
		}

		IEnumerator Pause()
		{
			yield return new WaitForSeconds(Delay);
			ViewEffect explosion = GetComponent<ViewEffect>();
			if (explosion != null && explosion.Initiator != null)
			{
				int centerX, centerY;
				ViewCell.TransitionToXY(explosion.Initiator.Owner.transform, out centerX, out centerY);
				int minX = centerX - 1;
				int maxX = centerX + 1;
				// Only cells whose Y is at most two below the center's Y are kicked, so a center
				// at (4, 6) covers columns 3 to 5 and rows up to 4.
				int maxY = centerY - 2;
				IEnumerable<ViewCell> cells = ViewBoard.Instance.ActiveCells;
				foreach (ViewCell cell in cells)
				{
					int cellX, cellY;
					ViewCell.TransitionToXY(cell.transform, out cellX, out cellY);
					if (cellX < minX || cellX > maxX || cellY > maxY)
					{
						continue;
					}
					else
					{
						// Cell is within X distance and the Y distance above cell.
						// Are we a spawner?
						if (cell.IsSpawnpoint)
						{
							// Pieces that have not landed yet are held in waypoint 0's current and
							// queued actions, so its fall actions are searched to kick those
							// pieces too.
							List<IViewAction> actionsToSniff = new List<IViewAction>();
							SpawnWaypoint waypoint = cell.GetSpawnWaypoint(0);
							actionsToSniff.Add(waypoint.CurrentAction);
							actionsToSniff.AddRange(waypoint.ActionQueue);
							foreach (IViewAction action in actionsToSniff)
							{
								FallAction fallAction = action as FallAction;
								if (fallAction != null)
								{
									ViewPiece faller = ViewBoard.Instance.FromHandle(fallAction.FallerModel);
									if (faller != null)
									{
										// The center column gets the full MaxInitialVelocity and
										// side columns get half, which is 10 and 5 with the
										// defaults.
										faller.BumpUp(MaxInitialVelocity * (cell.X == centerX ? 1f : 0.5f));
									}
								}
							}

						}
						ViewPiece piece = cell.Piece;
						if (piece != null && piece.BaseGem != null)
						{
							// Multiply that kick by a percentage based on distance from the center
							piece.BumpUp(MaxInitialVelocity * (piece.Owner.X == centerX ? 1f : 0.5f));
						}

					}
				}
			}

		}

	}
}
