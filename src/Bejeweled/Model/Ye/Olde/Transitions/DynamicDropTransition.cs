/*
 * Refills empty cells by pulling pieces down or spawning new ones, then chooses the spawned
 * pieces' types by scoring several seeded rerolls. OnApply runs a vertical pass and then a
 * diagonal pass over a queue of empty cells, during which StealNeighborPiece walks upward and
 * keeps a SpawnPieceRecord for each spawn. It then reseeds the board's random generator TotalRolls
 * times, regenerates every spawned piece under each seed, and scores the board with the move
 * finder. The rolls are ranked by score, Ease picks one, and that seed is replayed to patch the
 * pieces and their spawn actions.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Bejeweled.Model.Actions;
using Bejeweled.Model.GameElementParameters;
namespace Bejeweled.Model.Ye.Olde.Transitions
{
    public class DynamicDropTransition : ModelTransition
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
        /// Keeps what is needed to regenerate one spawned piece: the spawner cell's SpawnPiece
        /// bound as a delegate, its spawn action, and the piece.
        /// </summary>
        public class SpawnPieceRecord
        {
            public SpawnpieceDelegate Spawner;
            public ISpawnAction Action;
            public ModelPiece Piece;
        }

        /// <summary>
        /// The seed drawn for one reroll and the board score it produced.
        /// </summary>
        public class SpawnRollRecord
        {
            public int RandomSeed;
            public int TotalScore;
        }

        public delegate ISpawnablePiece SpawnpieceDelegate();

        protected Dictionary<ModelPiece, FallPath> FallDictionary = new Dictionary<ModelPiece, FallPath>();
        protected List<FallPath> FallList = new List<FallPath>();
        protected HashSet<ModelCell> VictimSet = new HashSet<ModelCell>();
        protected HashSet<ModelCell> LastVictimSet = new HashSet<ModelCell>();
        protected HashSet<ModelCell> LastThiefSet = new HashSet<ModelCell>();
        protected HashSet<ModelCell> SpawnSet = new HashSet<ModelCell>();
        protected List<ModelCell> EmptyList = new List<ModelCell>();
        protected IFenceAction CreationFence;
        protected IViewAction CreationGate { get { return CreationFence; } }

        /// <summary>
        /// One record per spawned piece in spawn order; every reroll pass calls the spawners in
        /// this same order.
        /// </summary>
        private List<SpawnPieceRecord> Spawns = new List<SpawnPieceRecord>();
        private CascadeContext TheContext;
        /// <summary>
        /// TotalRolls is how many seeded alternatives are scored; Ease picks one of them by rank,
        /// where 0 is the lowest score and 1 the highest.
        /// </summary>
        private int TotalRolls;
        private float Ease;


		public DynamicDropTransition(IBoardEvent inputFence, IModelBoard board, CascadeContext theContext, List<ModelCell> inputCells, int totalRolls, float ease) : base(inputFence, board, inputCells)
		{
            TotalRolls = totalRolls;
            Ease = ease;
            foreach(var i in inputCells)
            {
            }
		}

		protected override void OnApply()
		{
			CreationFence = ActionFactory.CreateFenceAction(InputFence);
			EmptyList.AddRange(InputCells);

			// StealNeighborPiece appends vacated cells while this loop runs, so the pass continues
			// until no new gaps appear.
			while(EmptyList.Count > 0)
			{
				ModelCell thief = EmptyList[0];
				EmptyList.RemoveAt(0);
                if (thief.IsFillable)
                {
                    StealNeighborPiece(thief, true);
                }
			}

			// The second pass over the original cells allows diagonal slides.
			EmptyList.AddRange(InputCells);
			while(EmptyList.Count > 0)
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
			// negatives counting as zero. With 4 paths randScalar is 0.125, and at most 0.375
			// separates the first and last starts.
			float randScalar = 0.5f / FallList.Count;
			foreach (var fallPath in FallList)
			{
				fallPath.FallAction.DelayBy(delay);
				
				float hatching = UnityEngine.Random.Range(-randScalar, randScalar);
				hatching = hatching < 0 ? 0 : hatching;
				
				delay += hatching;
			}

			Board.SubmitClearedCells(LastVictimSet);
			Board.SubmitDirtyCells(LastThiefSet);
            
            // Remove the victim set from the last thief set - if there's a clear in the chain, we don't wanna affect the score multiplier.
            LastThiefSet.ExceptWith(VictimSet);

            // Only cells that received a piece and never gave one up are reported as filled.
            Board.SubmitFilledCells(LastThiefSet);
            // Spawn stack counters are reset so that offsets start from zero in the next
            // transition.
            foreach (var cell in SpawnSet)
			{
				cell.SpawnStackCounter = 0;
			}

            // Roll the spawned pieces several times and score each outcome.
            var board = Board as ModelBoard;
            var rolls = new List<SpawnRollRecord>();
            // Each roll draws a seed from the board's generator and reseeds it with that value. It
            // then asks every recorded spawner for a new piece and patches descriptors in place,
            // so the evaluator sees that roll's board; the next roll's seed comes from the
            // generator as this roll left it.
            for (int i = 0; i < TotalRolls; i++)
            {
                var rollData = new SpawnRollRecord();
                rollData.RandomSeed = board.Randoms.Range(-99999999,99999999);
                board.Randoms.Seed(rollData.RandomSeed);
                foreach(var record in Spawns)
                {
                    var refreshPiece = record.Spawner();
                    record.Piece.PatchDescriptors(Board, refreshPiece.MatchDescriptors(), refreshPiece.BehaviorDescriptors(), record.Action);
                }
                int matches, combos;
                IPossibleMove possibleMove;
                int possibleMatches;
                board.MoveFinder.EvaluateBoard(board, out matches, out combos, out possibleMove, out possibleMatches);
                // A possible match counts 5, a combo 3 and a current match 1. For example, 2
                // possible matches, 1 combo and 3 matches score 10 + 3 + 3 = 16.
                rollData.TotalScore = ((possibleMatches*5) + (combos*3) + (matches*1));
                
                rolls.Add(rollData);
            }
            // Sorts ascending by score; List.Sort is unstable, so equal scores may end up in any
            // order.
            rolls.Sort((x,y)=>{ return (x.TotalScore- y.TotalScore); });
            // With 5 rolls and Ease 0.5 the index is round(0.5 * 4) = 2, the median. TotalRolls
            // must be at least 1 and Ease between 0 and 1 for the index to fall in range.
            var target = Mathf.RoundToInt(Ease * (rolls.Count - 1));
            var final = rolls[target];
            
            // Find the final one based on the difficulty curve.
            board.Randoms.Seed(final.RandomSeed);

            // Replays the chosen roll with the same seed and the same spawner order. This time the
            // prefab is also patched into each spawn action, which the rolls left untouched.
            foreach (var trackedSpawn in Spawns)
            {
                var prefab = trackedSpawn.Spawner();
                trackedSpawn.Piece.PatchDescriptors(Board, prefab.MatchDescriptors(), prefab.BehaviorDescriptors(), trackedSpawn.Action);
                trackedSpawn.Action.PatchPiece(prefab);
            }
        }

        /// <summary>
        /// Fills thief with one piece by walking upward through Up, UpperLeft and UpperRight and
        /// adding each cell passed to route, until it finds a piece, gets a spawn, or has no way
        /// on. straightUp limits the walk to the cell above. A taken piece is routed along the walk
        /// and moved into thief, and its old cell is queued; a spawn is attached directly, recorded
        /// in Spawns, and the method returns.
        /// </summary>
        private void StealNeighborPiece(ModelCell thief, bool straightUp)
        {
            // Flipping the affinity on each visit alternates the preferred diagonal side for
            // repeated fills of a cell.
            thief.DiagonalAffinity = !thief.DiagonalAffinity;
            var next = thief;
            ModelPiece pieceToMove = null;
            var testForNormalSpawn = true;
            ModelCell teleporter = null;
            
            // A new list is made on each call; it starts at thief and grows upward, and it never
            // includes the cell the piece comes from.
            List<ModelCell> route = new List<ModelCell>();

            // Only a found piece or a break ends the walk; reaching an empty cell leaves
            // pieceToMove null, and the walk continues from there.
            while (pieceToMove == null)
            {
                route.Add(next);
                if (next.IsTeleporterDestination)
                {
                    teleporter = next;
                }

                // Straight up is tried first, and only while testForNormalSpawn holds.
                if (next.Up != null && !next.Up.IsFrozen && testForNormalSpawn)
                {
                    if (next.Up.IsSpawner)
                    {

                        var spawn = next.Up.SpawnPiece();
                        if (spawn != null)
                        {
                            next = next.Up;
                            ChainEvent fallChain = new ChainEvent();

                            ModelPiece piece = Board.CreatePiece(ref spawn);
                            piece.Init(Board, fallChain, Board.MoveStamp());

                            // The offset is the spawner's stack counter minus one; counters of
                            // spawners in SpawnSet are reset at the end of OnApply.
                            ISpawnAction spawnAction = ActionFactory.CreateSpawnPieceAction(InputFence, spawn, piece, next, next.SpawnStackCounter - 1);
                            fallChain.ChainTo(spawnAction);
                            AddAction(spawnAction);
                            CreationFence.AddGate(spawnAction);
                            LastThiefSet.Add(thief);
                            LastVictimSet.Remove(thief);
                            SpawnSet.Add(next);
                            
                            // Sets the spawn origin at the spawner, then routes from just below it
                            // down to thief; the spawner itself is not in route.
                            SpawnPiece(piece, next, next.SpawnStackCounter - 1, route);

                            thief.AttachPiece(piece);
                            // Drop the "last piece can be decision making point" tracking thing here.
                            var record = new SpawnPieceRecord();
                            // The delegate is bound to this spawner cell, so the rerolls in
                            // OnApply draw from the same spawner.
                            record.Spawner = next.SpawnPiece;
                            record.Action = spawnAction;
                            record.Piece = piece;
                            Spawns.Add(record);
                            return;
                        }
                        else if (thief.DiagonalAffinity)
                        {
                            if (next.UpperLeft != null && !next.UpperLeft.IsFrozen)
                            {
                                next = next.UpperLeft;
                                pieceToMove = next.Piece;
                            }
                            else if (next.UpperRight != null && !next.UpperRight.IsFrozen)
                            {
                                next = next.UpperRight;
                                pieceToMove = next.Piece;
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            if (next.UpperRight != null && !next.UpperRight.IsFrozen)
                            {
                                next = next.UpperRight;
                                pieceToMove = next.Piece;
                            }
                            else if (next.UpperLeft != null && !next.UpperLeft.IsFrozen)
                            {
                                next = next.UpperLeft;
                                pieceToMove = next.Piece;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        next = next.Up;
                        pieceToMove = next.Piece;
                    }
                }
                else
                {
                    if (straightUp)
                    {
                        break;
                    }

                    // Diagonal order: the preferred side holding a piece, then the other side
                    // holding a piece, then the preferred side even if empty, then any open side.
                    if (thief.DiagonalAffinity && next.UpperLeft != null && !next.UpperLeft.IsFrozen && next.UpperLeft.Piece != null)
                    {
                        next = next.UpperLeft;
                        pieceToMove = next.Piece;
                    }
                    else if (!thief.DiagonalAffinity && next.UpperRight != null && !next.UpperRight.IsFrozen && next.UpperRight.Piece != null)
                    {
                        next = next.UpperRight;
                        pieceToMove = next.Piece;
                    }
                    else if (!thief.DiagonalAffinity && next.UpperLeft != null && !next.UpperLeft.IsFrozen && next.UpperLeft.Piece != null)
                    {
                        next = next.UpperLeft;
                        pieceToMove = next.Piece;
                    }
                    else if (thief.DiagonalAffinity && next.UpperRight != null && !next.UpperRight.IsFrozen && next.UpperRight.Piece != null)
                    {
                        next = next.UpperRight;
                        pieceToMove = next.Piece;
                    }
                    else if (thief.DiagonalAffinity && next.UpperLeft != null && !next.UpperLeft.IsFrozen)
                    {
                        next = next.UpperLeft;
                        pieceToMove = next.Piece;
                    }
                    else if (!thief.DiagonalAffinity && next.UpperRight != null && !next.UpperRight.IsFrozen)
                    {
                        next = next.UpperRight;
                        pieceToMove = next.Piece;
                    }
                    else if (next.UpperLeft != null && !next.UpperLeft.IsFrozen)
                    {
                        next = next.UpperLeft;
                        pieceToMove = next.Piece;
                    }
                    else if (next.UpperRight != null && !next.UpperRight.IsFrozen)
                    {
                        next = next.UpperRight;
                        pieceToMove = next.Piece;
                    }
                    else if (next != thief)
                    {
                        var spawn = next.SpawnPiece();
                        if (spawn != null)
                        {
                            ChainEvent fallChain = new ChainEvent();

                            ModelPiece piece = Board.CreatePiece(ref spawn);
                            piece.Init(Board, fallChain, Board.MoveStamp());

                            ISpawnAction spawnAction = ActionFactory.CreateSpawnPieceAction(InputFence, spawn, piece, next, next.SpawnStackCounter - 1);
                            fallChain.ChainTo(spawnAction);
                            AddAction(spawnAction);
                            CreationFence.AddGate(spawnAction);
                            LastThiefSet.Add(thief);
                            LastVictimSet.Remove(thief);
                            SpawnSet.Add(next);

                            SpawnPiece(piece, next, next.SpawnStackCounter - 1, route);
                            thief.AttachPiece(piece);
                            // Drop the "last piece can be decision making point" tracking thing here.
                            var record = new SpawnPieceRecord();
                            record.Spawner = next.SpawnPiece;
                            record.Action = spawnAction;
                            record.Piece = piece;
                            Spawns.Add(record);
                            return;
                        }
                        else if (testForNormalSpawn)
                        {
                            // It's possible that we saw a large swath of frozen pieces and spawners that gave us all nulls.
                            // This check prevents a hang - backs off and tries normal spawn.
                            next = thief;
                            // The retry restarts from thief with straight-up moves turned off, so
                            // it can only climb diagonally; failing again gives up.
                            testForNormalSpawn = false;
                            teleporter = null;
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
                // RoutePiece replays route backwards. Thief T with empty A above it and a piece in
                // B above A gives route [T, A], routed to A and then T, and B becomes the next
                // gap.
                RoutePiece(pieceToMove, route);

                next.DetachPiece();

                thief.AttachPiece(pieceToMove);

                EmptyList.Add(next);
                VictimSet.Add(next);

                // The source becomes a victim and thief a receiver, replacing any roles from
                // earlier fills.
                LastVictimSet.Add(next);
                LastThiefSet.Remove(next);

                LastThiefSet.Add(thief);
                LastVictimSet.Remove(thief);

                // This is the weirdness for the teleporter.
                if (teleporter != null)
                {
                    route.Insert(0, teleporter);
                    route.Insert(0, null);
                }
            }
        }

        /// <summary>
        /// Calls RouteTo from the top of the walk down to thief.
        /// </summary>
        private void RoutePiece(ModelPiece piece, List<ModelCell> route)
		{
			FallPath path = GetPath(piece);
			for (int i = route.Count - 1; i >= 0; i--)
			{
				path.FallAction.RouteTo(route[i]);
			}
		}

		/// <summary>
		/// The spawn origin is set before routing so that the fall starts at the spawner.
		/// </summary>
		private void SpawnPiece(ModelPiece piece, ModelCell spawner, int spawnOffset, List<ModelCell> route)
		{
			FallPath path = GetPath(piece);
			path.FallAction.SpawnAt(spawner,spawnOffset);
			RoutePiece(piece ,route);
		}

		/// <summary>
		/// Reuses the piece's path or creates and registers an unfenced fall action; FallList keeps
		/// creation order for the delays.
		/// </summary>
		private FallPath GetPath(ModelPiece piece)
		{
			FallPath path = null;
			if (!FallDictionary.TryGetValue(piece, out path))
			{
				IFallAction fallAction = ActionFactory.CreateFallAction(null, new FallParameters(piece, piece.Owner));
                AddAction(fallAction);

				path = new FallPath(piece, fallAction);
				FallDictionary.Add(piece, path);
				FallList.Add(path);
			}
			return path;
		}
	}
}
