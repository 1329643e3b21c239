/*
 * Moves every cell attached to a set of shuffle nodes from its current position to its node's grid
 * position, eased over one shared duration. The constructor turns each node with an attached cell
 * into a MoveEntry and marks the cell as prepared for this action. ViewIsReady holds the action
 * until every cell view exists and is free. ActivateView turns each move into a LerpEntry with
 * world-space start and end points. OnStart reads the duration and calls BeginShuffle on each
 * group, OnUpdate interpolates until the time runs out, and OnFinish snaps every cell to its end
 * point and calls EndShuffle.
 */
using System.Collections.Generic;
using UnityEngine;
using Bejeweled.Model;

namespace Bejeweled.View
{
    public class ShuffleAction : ViewAction
    {
        /// <summary>
        /// Kept for the whole action because OnStart and OnFinish look up each collection's shuffle
        /// group again to begin and end the shuffle.
        /// </summary>
        private List<ShuffleNodeCollection> CellCollections;
        private List<LerpEntry> Lerps;
        private List<MoveEntry> MoveCommands;

        /// <summary>
        /// Seconds since OnStart, measured against Duration.
        /// </summary>
        private float ElapsedTime;
        /// <summary>
        /// Left at 0 when there are no collections, so the first update reaches ElapsedTime &gt;=
        /// Duration and finishes at once.
        /// </summary>
        private float Duration;

        public ShuffleAction(ViewBoard ViewBoard, IBoardEvent fence, IEnumerable<ShuffleNodeCollection> cellCollections)
            : base(ViewBoard, fence)
        {
            CellCollections = new List<ShuffleNodeCollection>(cellCollections);

            Lerps = new List<LerpEntry>();
            MoveCommands = new List<MoveEntry>();

            foreach (ShuffleNodeCollection nodeCollection in CellCollections)
            {
                foreach (ShuffleNode node in nodeCollection.Nodes)
                {
                    // Nodes with no attached cell produce no move, so they are never checked for
                    // readiness and never animated.
                    if (node.AttachedCell != null)
                    {
                        MoveEntry move = new MoveEntry();

                        move.cell = node.AttachedCell;
                        move.toX = node.X;
                        move.toY = node.Y;
                        // The collection's direction picks which teleport flag applies, so one
                        // node can teleport in a forward shuffle and slide in a reverse one.
                        move.teleportingIt = nodeCollection.ShuffleDirection == EShufflingDirection.Forward
                            ? node.ForwardTeleported
                            : node.ReverseTeleported; 
                        MoveCommands.Add(move);

                        move.cell.PrepareForAction(this);
                    }
                }
            }
        }

        public override bool ViewIsReady()
        {
            foreach (MoveEntry move in MoveCommands)
            {
                ViewCell view = Board.FromHandle(move.cell);
                // A single missing or busy cell view holds back the whole shuffle, so every cell
                // starts moving on the same frame.
                if (view == null || !view.IsReadyForAction(this)) return false;
            }

            return true;
        }

        public override void ActivateView()
        {
            foreach (MoveEntry move in MoveCommands)
            {
                ViewCell view = Board.FromHandle(move.cell);
                view.BeginAction(this);

                LerpEntry entry = new LerpEntry();
                entry.ObjTransform = view.transform;
                // The start is the view's position when the action activates, not a grid position,
                // so a cell that is out of place still moves smoothly from where it is.
                entry.PositionStart = view.transform.position;

                float toPositionX, toPositionY;
                // Converts the target grid X and Y into world coordinates, which become the lerp
                // end point.
                ViewCell.XYToTransition(move.toX, move.toY, out toPositionX, out toPositionY);
                entry.PositionEnd = new Vector3(toPositionX, toPositionY, 0);
                entry.IsTeleporting = move.teleportingIt;
                
                Lerps.Add(entry);
            }
        }

        public override void OnStart()
        {
            if (CellCollections.Count > 0)
            {
                // Only the first collection's visualization sets the duration, so every group
                // shares one timing and all cells finish together.
                Duration = Board.ShuffleGroupFromHandle(CellCollections[0])
                    .Visualization.GetShuffleDuration();
            }

            ElapsedTime = 0;

            foreach (ShuffleNodeCollection nodeCollection in CellCollections)
            {
                Board.ShuffleGroupFromHandle(nodeCollection).BeginShuffle();
            }
        }

        public override void OnUpdate(float deltaTime)
        {
            ElapsedTime += deltaTime;

            // The clamp keeps Alpha in 0 to 1 when the final frame overshoots Duration; SmoothStep
            // then eases it, so an Alpha of 0.25 gives 0.15625 and an Alpha of 0.5 gives 0.5.
            float Alpha = Mathf.Clamp(ElapsedTime / Duration, 0f, 1f);
            float InterpolationValue = Mathf.SmoothStep(0, 1, Alpha);

            foreach (LerpEntry entry in Lerps)
            {
                if (entry.IsTeleporting == false)
                {
                    entry.ObjTransform.position =
                        Vector3.Lerp( entry.PositionStart, entry.PositionEnd, InterpolationValue );
                }
                else
                {
                    // Teleporting cells skip the lerp and are placed at 2000 on every axis for the
                    // whole duration, until OnFinish puts them at their end point.
                    entry.ObjTransform.position = Vector3.one*2000;
                }
              

            }

            if (ElapsedTime >= Duration)
            {
                // OnUpdate has already placed every moving cell at its end this frame, because
                // Alpha was clamped to 1.
                FinishAction();
            }
        }

        public override void OnFinish()
        {
            foreach (LerpEntry entry in Lerps)
            {
                // Teleporting cells arrive here too, since their transforms were never
                // interpolated.
                entry.ObjTransform.position = entry.PositionEnd;
            }

            foreach (ShuffleNodeCollection nodeCollection in CellCollections)
            {
                Board.ShuffleGroupFromHandle(nodeCollection).EndShuffle();
            }
        }


        private class MoveEntry
        {
            public ModelCell cell;
            public int toX, toY;
            public bool teleportingIt;
        }

        private class LerpEntry
        {
            public Transform ObjTransform;
            public Vector3 PositionStart, PositionEnd;
            public bool IsTeleporting;
        }
    }
}
