/*
 * Refills a set of empty cells by pulling pieces down from above or spawning new ones, and records
 * each move as view actions. OnApply drains a queue of empty cells twice, first with straight
 * vertical pulls only and then with diagonal slides allowed. Each pulled piece empties its source
 * cell, which joins the queue, so the gap climbs until a spawn fills it or nothing can.
 * StealNeighborPiece walks upward building a route, TryTakePiece and PortalMap cut teleporter
 * cycles, and GetPath keeps one fall action per piece so that repeated moves extend one route.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Bejeweled.Model.Actions;
using Bejeweled.Model.GameElementParameters;

namespace Bejeweled.Model.Ye.Olde.Transitions
{
	public class DropGroupTransition : ModelTransition
	{
		public class FallPath
		{
			public ModelPiece Piece;
			public IFallAction FallAction;

			public FallPath(ModelPiece piece, IFallAction fallAction)
			{
				Piece = piece;
				FallAction = fallAction;
			}
		}

		/// <summary>
		/// Route length above which leaving a portal cell counts as a teleporter cycle.
		/// </summary>
		private const int InfiniteLoopCycleMax = 99;
        /// <summary>
        /// FallList holds the same paths as FallDictionary, in creation order, which is the order
        /// in which OnApply hands out start delays.
        /// </summary>
        protected Dictionary<ModelPiece, FallPath> FallDictionary = new Dictionary<ModelPiece, FallPath>();
        protected List<FallPath> FallList = new List<FallPath>();
        protected HashSet<ModelCell> VictimSet = new HashSet<ModelCell>();
        /// <summary>
        /// Final role of each touched cell: receiving a piece moves a cell into LastThiefSet, and
        /// giving one up moves it back to LastVictimSet, whatever role it had before.
        /// </summary>
        protected HashSet<ModelCell> LastVictimSet = new HashSet<ModelCell>();
        protected HashSet<ModelCell> LastThiefSet = new HashSet<ModelCell>();
        protected HashSet<ModelCell> SpawnSet = new HashSet<ModelCell>();
        protected List<ModelCell> EmptyList = new List<ModelCell>();
        protected IFenceAction CreationFence;
        protected Dictionary<ModelCell, HashSet<ModelPiece>> PortalMap;
        private CascadeContext TheContext;
        /// <summary>
        /// Static and shared by all instances. It is the same object StealNeighborPiece uses as
        /// route, which is why CheckForTeleportLoops can read the current route length from its
        /// Count.
        /// </summary>
        private static ScratchpadList<ModelCell> scratchpadRoute = new ScratchpadList<ModelCell>(100);
        protected IViewAction CreationGate { get { return CreationFence; } }

        public DropGroupTransition(IBoardEvent inputFence, IModelBoard board, CascadeContext theContext, List<ModelCell> inputCells) : base(inputFence, board, inputCells)
        {
        }

		protected override void OnApply()
		{
			// Built before either pass because spawn actions add themselves to it as gates.
			CreationFence = ActionFactory.CreateFenceAction(InputFence);
			EmptyList.AddRange(InputCells);

			IViewBlingActionFactory blingActionFactory = Board.BlingActionFactory;

			// Horizontally populating the model data before routing fall paths through the model is important because in the event of teleporters on the board, we want to make sure we find the pieces that we are expecting for the route.
		    PortalMap = new Dictionary<ModelCell, HashSet<ModelPiece>>();
			// StealNeighborPiece appends the cells it empties while this loop runs, so the pass
			// keeps going until no new gaps appear.
			while(EmptyList.Count > 0)
			{
				ModelCell thief = EmptyList[0];
				EmptyList.RemoveAt(0);
                if (thief.IsFillable)
                {
                    StealNeighborPiece(thief, true);
                }
			}

            // The second pass over the original cells allows diagonal slides, reaching cells the
            // vertical pass left empty; PortalMap carries over from the first pass.
            EmptyList.AddRange(InputCells);
            while (EmptyList.Count > 0)
            {
                ModelCell thief = EmptyList[0];
                EmptyList.RemoveAt(0);
                if (thief.IsFillable)
                {
                    StealNeighborPiece(thief, false);
                }
            }

			// Delay start cascading actions
			float delay = 0f;
			// Each path's delay is the previous one plus a random step in [0, randScalar], with
			// negative draws counting as zero. With 5 paths randScalar is 0.1, so the last path
			// starts at most 0.4 after the first and the spread stays under 0.5.
			float randScalar = 0.5f / FallList.Count;
			foreach (var fallPath in FallList)
			{
				fallPath.FallAction.DelayBy(delay);
				
				float hatching = UnityEngine.Random.Range(-randScalar, randScalar);
				hatching = hatching < 0 ? 0 : hatching;
				
				delay += hatching;

				blingActionFactory.CreateDropFinishedBlingAction(fallPath.FallAction, fallPath.Piece);
			}

			Board.SubmitClearedCells(LastVictimSet);
			Board.SubmitDirtyCells(LastThiefSet);
            
            // Remove the victim set from the last thief set - if there's a clear in the chain, we don't wanna affect the score multiplier.
            LastThiefSet.ExceptWith(VictimSet);

            // After the trim, only cells that received a piece and never gave one up are reported
            // as filled.
            Board.SubmitFilledCells(LastThiefSet);
            foreach (var cell in SpawnSet)
			{
				cell.SpawnStackCounter = 0;
			}
		}

        /// <summary>
        /// Fills thief with one piece by walking upward from it and adding each cell it passes to
        /// route, until it finds a piece, gets a spawn, or has no way on. straightUp limits the
        /// walk to the cell above. A taken piece is routed along the walk and moved into thief, and
        /// its old cell is queued for filling; a spawn is attached directly and the method returns.
        /// </summary>
        private void StealNeighborPiece(ModelCell thief, bool straightUp)
        {
            // Flipping the affinity on each visit alternates the preferred diagonal, so a cell
            // filled repeatedly draws from left and right in turn.
            thief.DiagonalAffinity = !thief.DiagonalAffinity;
            var immediateBelowCell = thief;
            ModelPiece pieceToMove = null;
            var testForNormalSpawn = true;

            bool looking = true;
            using (ScratchpadList<ModelCell> route = scratchpadRoute)
            {
                // Reaching an empty cell leaves pieceToMove null, and the walk continues from that
                // cell; looking turns false when TryTakePiece reports a cycle.
                while (pieceToMove == null && looking)
                {
                    route.Add(immediateBelowCell);
                    var next = immediateBelowCell.NextVirtualUp;
                    var nextUpperLeft = immediateBelowCell.NextVirtualUpperLeft;
                    var nextUpperRight = immediateBelowCell.NextVirtualUpperRight;

                    // Straight up is tried first; once testForNormalSpawn is cleared, only
                    // diagonals are considered.
                    if (next != null && !next.IsFrozen && testForNormalSpawn)
                    {
                        if (next.IsSpawner)
                        {
                            // If we are hitting a frozen piece, we will get the default piece spawned here.
                            // Since we have no idea what Behavior tag they'll have, we will check and make sure the default piece's tags don't match something valid in our diagonals.
                            // This is another place this breaks down a bit - if there are no upper diagonal pieces, we will touch next.IsFrozen twice - second time being for the null case.
                            // If at any point we don't have frozen pieces anymore at the top, this will break; validation may be addable to ModelBoard.

                            var spawn = next.SpawnPiece();
                            if (spawn != null)
                            {
                                // The spawner is never added to route, so the spawned piece starts
                                // at the spawner and then follows route from just below it down to
                                // thief.
                                immediateBelowCell = next;
                                ModelPiece spawnPiece = HandlePieceSpawningActions(spawn, immediateBelowCell, thief,
                                    immediateBelowCell.SpawnStackCounter - 1, route);
                                thief.AttachPiece(spawnPiece);
                                // Spawned piece already in the clear; we stop here and exit with success.
                                return;
                            }
                            else if (thief.DiagonalAffinity)
                            {
                                if (nextUpperLeft != null && !nextUpperLeft.IsFrozen)
                                {
                                    looking = TryTakePiece(ref immediateBelowCell, nextUpperLeft, ref pieceToMove);
                                }
                                else if (nextUpperRight != null && !nextUpperRight.IsFrozen)
                                {
                                    looking = TryTakePiece(ref immediateBelowCell, nextUpperRight, ref pieceToMove);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                if (nextUpperRight != null && !nextUpperRight.IsFrozen)
                                {
                                    looking = TryTakePiece(ref immediateBelowCell, nextUpperRight, ref pieceToMove);
                                }
                                else if (nextUpperLeft != null && !nextUpperLeft.IsFrozen)
                                {
                                    looking = TryTakePiece(ref immediateBelowCell, nextUpperLeft, ref pieceToMove);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // We want to fall from here.
                            looking = TryTakePiece(ref immediateBelowCell, next, ref pieceToMove);
                        }
                    }
                    else
                    {
                        // In the vertical pass, a missing or frozen cell above ends the search;
                        // the diagonal pass retries thief later.
                        if (straightUp)
                        {
                            break;
                        }

                        // Order: the preferred side holding a piece, then the other side holding a
                        // piece, then the preferred side even if empty, then any open side. With
                        // affinity true that is upper-left with a piece, upper-right with a piece,
                        // upper-left open, then upper-right open.
                        if (thief.DiagonalAffinity && nextUpperLeft != null && !nextUpperLeft.IsFrozen && nextUpperLeft.Piece != null)
                        {
                            looking = TryTakePiece(ref immediateBelowCell, nextUpperLeft, ref pieceToMove);
                        }
                        else if (!thief.DiagonalAffinity && nextUpperRight != null && !nextUpperRight.IsFrozen && nextUpperRight.Piece != null)
                        {
                            looking = TryTakePiece(ref immediateBelowCell, nextUpperRight, ref pieceToMove);
                        }
                        else if (!thief.DiagonalAffinity && nextUpperLeft != null && !nextUpperLeft.IsFrozen && nextUpperLeft.Piece != null)
                        {
                            looking = TryTakePiece(ref immediateBelowCell, nextUpperLeft, ref pieceToMove);
                        }
                        else if (thief.DiagonalAffinity && nextUpperRight != null && !nextUpperRight.IsFrozen && nextUpperRight.Piece != null)
                        {
                            looking = TryTakePiece(ref immediateBelowCell, nextUpperRight, ref pieceToMove);
                        }
                        else if (thief.DiagonalAffinity && nextUpperLeft != null && !nextUpperLeft.IsFrozen)
                        {
                            looking = TryTakePiece(ref immediateBelowCell, nextUpperLeft, ref pieceToMove);
                        }
                        else if (!thief.DiagonalAffinity && nextUpperRight != null && !nextUpperRight.IsFrozen)
                        {
                            looking = TryTakePiece(ref immediateBelowCell, nextUpperRight, ref pieceToMove);
                        }
                        else if (nextUpperLeft != null && !nextUpperLeft.IsFrozen)
                        {
                            looking = TryTakePiece(ref immediateBelowCell, nextUpperLeft, ref pieceToMove);
                        }
                        else if (nextUpperRight != null && !nextUpperRight.IsFrozen)
                        {
                            looking = TryTakePiece(ref immediateBelowCell, nextUpperRight, ref pieceToMove);
                        }
                        else if (immediateBelowCell != thief)
                        {
                            var spawn = immediateBelowCell.SpawnPiece();
                            if (spawn != null)
                            {
                                ModelPiece spawnPiece = HandlePieceSpawningActions(spawn, immediateBelowCell, thief,
                                    immediateBelowCell.SpawnStackCounter - 1, route);
                                thief.AttachPiece(spawnPiece);
                                // Spawned piece already in the clear; we stop here and exit with success.
                                return;
                            }
                            else if (testForNormalSpawn)
                            {
                                // It's possible that we saw a large swath of frozen pieces and spawners that gave us all nulls.
                                // This check prevents a hang - backs off and tries normal spawn.
                                immediateBelowCell = thief;
                                // The retry restarts from thief with straight-up moves turned off,
                                // so it can only climb diagonally; failing again gives up.
                                testForNormalSpawn = false;
                                route.Clear();
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                if (pieceToMove != null)
                {
                    // route runs from thief upward and excludes the source, and RoutePiece replays
                    // it backwards. Example: thief T, empty A above it and piece P in B above A
                    // give route [T, A], so P is routed to A and then T, and B is queued as the
                    // next gap.
                    RoutePiece(pieceToMove, route);

                    immediateBelowCell.DetachPiece();

                    thief.AttachPiece(pieceToMove);

                    EmptyList.Add(immediateBelowCell);
                    VictimSet.Add(immediateBelowCell);

                    // The source becomes a victim and thief a receiver, replacing any role either
                    // cell had from earlier fills.
                    LastVictimSet.Add(immediateBelowCell);
                    LastThiefSet.Remove(immediateBelowCell);

                    LastThiefSet.Add(thief);
                    LastVictimSet.Remove(thief);
                }
            }

        }

        /// <summary>
        /// Advances sourceCell to targetCell and takes its piece, which is null if the cell is
        /// empty. The cell being left goes to the cycle check; false means a cycle was found, which
        /// stops the walk but keeps any piece taken.
        /// </summary>
        private bool TryTakePiece(ref ModelCell sourceCell, ModelCell targetCell, ref ModelPiece pieceToMove)
        {
            ModelCell teleporter = sourceCell;
            sourceCell = targetCell;
            pieceToMove = sourceCell.Piece;
            return !CheckForTeleportLoops(teleporter, pieceToMove);
        }

        /// <summary>
        /// A cycle is the same piece leaving the same teleporter destination twice in this
        /// transition, or leaving a portal cell once route is longer than InfiniteLoopCycleMax. On
        /// a cycle the portal is disabled and the board is flagged; otherwise the cell and piece
        /// are recorded, but only for teleporter destinations with a piece found.
        /// </summary>
        private bool CheckForTeleportLoops(ModelCell teleporter, ModelPiece piece)
        {
            // Sanity!
            if (DetermineIfTeleportLoop(teleporter, piece) || teleporter.IsPortal && scratchpadRoute.Count > InfiniteLoopCycleMax)
            {
                teleporter.DisablePortal();
                Board.MarkHavingDisabledPortals();
                return true;
            }
            RegisterTeleportingCell(teleporter, piece);
            return false;
        }

        private void RegisterTeleportingCell(ModelCell cell, ModelPiece piece)
        {
            if (cell.IsTeleporterDestination && piece != null)
            {
                if (!PortalMap.ContainsKey(cell))
                {
                    PortalMap[cell] = new HashSet<ModelPiece>();
                }
                PortalMap[cell].Add(piece);
            }
        }

        private bool DetermineIfTeleportLoop(ModelCell cell, ModelPiece piece)
        {
            return PortalMap.ContainsKey(cell) && PortalMap[cell].Contains(piece);
        }

        /// <summary>
        /// Calls RouteTo from the last route entry to the first, that is from the top of the walk
        /// down to thief; fence applies only if this call creates the path.
        /// </summary>
        private void RoutePiece(ModelPiece piece, List<ModelCell> route, IViewAction fence = null)
		{
			FallPath path = GetPath(piece,fence);
			for (int i = route.Count - 1; i >= 0; i--)
			{
				path.FallAction.RouteTo(route[i]);
			}
		}

		/// <summary>
		/// Sets the spawn origin before routing, so the fall action starts at the spawner and then
		/// follows route down.
		/// </summary>
		private ModelPiece HandlePieceSpawningActions(ISpawnablePiece prefab, ModelCell spawner, ModelCell thief, int spawnOffset, List<ModelCell> route)
		{
			ModelPiece spawnPiece = GenerateSpawnPieceActions(prefab, spawner, thief);
			FallPath path = GetPath(spawnPiece,null);
			path.FallAction.SpawnAt(spawner,spawnOffset);
			RoutePiece(spawnPiece ,route);
			return spawnPiece;
		}

		/// <summary>
		/// Creates the piece on a fresh chain and a spawn action chained to it, registered on the
		/// transition and gated on CreationFence. Thief takes the receiver role, and the spawner is
		/// recorded for the counter reset.
		/// </summary>
		private ModelPiece GenerateSpawnPieceActions(ISpawnablePiece prefab, ModelCell spawner, ModelCell thief)
		{
			ChainEvent fallChain = new ChainEvent();

			// CreatePiece takes prefab by ref, and the spawn action is built from prefab as it
			// stands afterwards.
			ModelPiece piece = Board.CreatePiece(ref prefab);
			piece.Init(Board, fallChain, Board.MoveStamp());

			IViewAction spawnAction = ActionFactory.CreateSpawnPieceAction(InputFence, prefab, piece, spawner, spawner.SpawnStackCounter - 1);
			fallChain.ChainTo(spawnAction);
			AddAction(spawnAction);
			CreationFence.AddGate(spawnAction);
			CheckAppendDescriptors(spawnAction, piece);
			LastThiefSet.Add(thief);
			LastVictimSet.Remove(thief);
			SpawnSet.Add(spawner);
			return piece;
		}

		/// <summary>
		/// Reuses the piece's path or creates and registers a new fall action, so a piece moved in
		/// both passes keeps one fall action whose route grows with each move.
		/// </summary>
		private FallPath GetPath(ModelPiece piece, IViewAction fence)
		{
			FallPath path = null;
			if (!FallDictionary.TryGetValue(piece, out path))
			{
				IFallAction fallAction = ActionFactory.CreateFallAction(fence, new FallParameters(piece, piece.Owner));
				AddAction(fallAction);

				path = new FallPath(piece, fallAction);
				FallDictionary.Add(piece, path);
				FallList.Add(path);
            }
			return path;
		}

		/// <summary>
		/// Applies only when the board has a drop append map, the piece has exactly one match
		/// descriptor with a mapping, and it is a base gem. The update-descriptors action is added
		/// only if AppendDescriptors reports a change.
		/// </summary>
		private void CheckAppendDescriptors(IViewAction action, ModelPiece modelPiece)
		{
			if(Board.DropAppendDescriptors != null)
            {
				if (modelPiece.MatchDescriptors.Count == 1)
				{
					Descriptor append = null;
					Board.DropAppendDescriptors.TryGetValue(modelPiece.MatchDescriptors[0], out append);
					if(append != null)
					{
						if (modelPiece.HasDescriptor(Descriptors.dBaseGem) && modelPiece.AppendDescriptors(Board, append, this))
						{
							IViewAction followAction = ActionFactory.CreateUpdatePieceDescriptorsAction(action, modelPiece, modelPiece.MatchDescriptors, modelPiece.BehaviorDescriptors, null, true);
							AddAction(followAction);
						}
					}
				} 
            }
		}

		private void OutputRoute(ModelPiece piece, List<ModelCell> route, string indent = "")
		{
			for (int i = route.Count - 1; i >= 0; i--)
			{
			}
		}
	}
}
