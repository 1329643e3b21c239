/*
 * Creates the view for a newly spawned piece at a spawn waypoint above its target cell, then ends
 * after a delay. The constructor prepares the target cell and the piece handle and reads the spawn
 * delay. ActivateView resolves the cell view, which OnStart needs for the waypoint. A piece with a
 * nonzero spawn stack finishes in OnStart. Only stack 0 waits out the delay in OnUpdate.
 */
using UnityEngine;
using Bejeweled.Model;

namespace Bejeweled.View
{
    public class SpawnPieceAction : ViewAction, ISpawnAction
    {
        private ModelPiece PieceHandle;
        private ModelCell AtHandle;
        private ViewCell At;
        private ISpawnablePiece Piece;
        /// <summary>
        /// Index into the cell's spawn waypoints; 0 is the only value that makes the action wait
        /// for TimeToWait.
        /// </summary>
        private int SpawnStack;
        private float TimeToWait;

        public SpawnPieceAction(ViewBoard ViewBoard, IBoardEvent fence, ISpawnablePiece piece, ModelPiece pieceHandle, ModelCell at, int spawnStack)
                : base(ViewBoard, fence)
        {
            AtHandle = Prepare(at);
            PieceHandle = pieceHandle;
            Piece = piece;
            SpawnStack = spawnStack;

            PieceHandle.PrepareForAction(this);
            TimeToWait = BoardProperties.Instance.SpawnDelay;
        }

        /// <summary>
        /// Replaces the spawnable piece that OnStart reads for the prefab, so it has to be called
        /// before OnStart to change what gets created.
        /// </summary>
        public void PatchPiece(ISpawnablePiece piece)
        {
            Piece = piece;
        }

        public override bool ViewIsReady()
        {
            return IsReady(AtHandle);
        }

        public override void ActivateView()
        {
            At = Activate(AtHandle);
        }

        public override void OnStart()
        {
            ViewPiece view = ViewPiece.CreateAction(Piece.Prefab(), PieceHandle);

            IWaypoint waypoint = At.GetSpawnWaypoint(SpawnStack);
            // With no waypoint for this stack index, the piece spawns on the cell itself, which
            // also works as a waypoint.
            if (waypoint == null)
            {
                waypoint = At;
            }
            view.transform.position = waypoint.Position;

            // Every renderer and animator under the new view is switched off, so the piece starts
            // hidden and its animations do not run.
            foreach (Renderer r in view.GetComponentsInChildren<Renderer>())
            {
                r.enabled = false;
            }

            foreach (Animator a in view.GetComponentsInChildren<Animator>())
            {
                a.enabled = false;
            }

            view.BeginAction(this);

            // Pieces stacked above the first spawn finish at once and never wait for SpawnDelay.
            if (SpawnStack != 0)
            {

                FinishAction();
            }

        }

        public override void OnUpdate(float deltaTime)
        {
            TimeToWait -= deltaTime;
            // The test is strictly below zero: with a 0.1 second delay and 0.05 second frames, the
            // time left reaches 0 after two frames and the action finishes on the third.
            if (TimeToWait < 0)
            {
                FinishAction();
            }
        }

        public override void OnFinish()
        {

        }

    }
}
