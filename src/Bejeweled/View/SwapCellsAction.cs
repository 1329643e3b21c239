/*
 * Slides cell views to the positions of their paired cells, with a pause before the slide and
 * another before control returns to the player. The dictionary maps each moving cell to the cell
 * whose position it takes. Only keys are prepared, checked, activated and moved. OnStart disables
 * board control and OnFinish enables it again. OnUpdate runs three phases in order: the intro
 * delay, a 0.5 second eased slide that ends by playing each indicator's outro, and the outro
 * delay, which then detaches the indicators and finishes. OnFinish snaps the cells, marks both
 * cells of each pair as moved, and marks the model's connectivity dirty.
 */
using System.Collections.Generic;
using UnityEngine;
using Bejeweled.Model;
using Bejeweled.Ui;

namespace Bejeweled.View
{
    public class SwapCellsAction : ViewAction
    {
        private List<LerpEntry> Lerps;
        private Dictionary<ModelCell, ModelCell> Cells;

        private float ElapsedTime;
        /// <summary>
        /// Counted down in OnUpdate and never reset, so each instance runs its intro once.
        /// </summary>
        private float IntroDelay;

        private float Duration;
        /// <summary>
        /// Counted down only after the slide is complete; reaching zero or less ends the action.
        /// </summary>
        private float OutroDelay;

        public SwapCellsAction(ViewBoard ViewBoard, IBoardEvent fence, Dictionary<ModelCell, ModelCell> cells)
            : base(ViewBoard, fence)
        {
            // The caller's dictionary is stored, not copied; it is read again in ActivateView and
            // OnFinish.
            Cells = cells;
            Lerps = new List<LerpEntry>();

            foreach (KeyValuePair<ModelCell, ModelCell> pair in Cells)
            {
                pair.Key.PrepareForAction(this);
            }
            Duration = 0.5f;

            IntroDelay = 0.67f;
            OutroDelay = 0.80f;
        }

        public override bool ViewIsReady()
        {
            foreach (KeyValuePair<ModelCell, ModelCell> pair in Cells)
            {
                ViewCell view = Board.FromHandle(pair.Key);
                if (view == null || !view.IsReadyForAction(this)) return false;
            }

            return true;
        }

        public override void ActivateView()
        {
            foreach (KeyValuePair<ModelCell, ModelCell> pair in Cells)
            {
                ViewCell view = Board.FromHandle(pair.Key);
                ViewCell with = Board.FromHandle(pair.Value);
                view.BeginAction(this);

                LerpEntry entry = new LerpEntry();
                entry.ObjTransform = view.transform;
                entry.PositionStart = view.transform.position;
                // Both end points are read before any cell moves, so two cells that swap places
                // each get the other's original position.
                entry.PositionEnd = with.transform.position;

                Lerps.Add(entry);
            }
        }

        public override void OnStart()
        {
            ElapsedTime = 0;
            // Paired with EnableControl in OnFinish, so the player cannot act while cells are
            // moving.
            ViewBoard.Instance.DisableControl();
        }

        public override void OnUpdate(float deltaTime)
        {
            // Wait a bit before actually starting lerp, otherwise looks funny
           if (IntroDelay > 0)
            {
                IntroDelay -= deltaTime;
                if (IntroDelay <= 0)
                {
                    deltaTime = -1*IntroDelay;
                }
                else
                {
                    return;
                }
            }

            // Wait until lerp is finished.
            if (ElapsedTime < Duration)
            {
                ElapsedTime += deltaTime;
                float Alpha = Mathf.Clamp(ElapsedTime / Duration, 0f, 1f);
                float InterpolationValue = Mathf.SmoothStep(0, 1, Alpha);

                foreach (LerpEntry entry in Lerps)
                {
                    entry.ObjTransform.position =
                        Vector3.Lerp(entry.PositionStart, entry.PositionEnd, InterpolationValue);
                }

                // The frame that completes the slide snaps every cell exactly to its end and
                // starts each indicator's outro, which then plays during the outro delay.
                if (ElapsedTime >= Duration)
                {
                    foreach (LerpEntry entry in Lerps)
                    {
                        entry.ObjTransform.position = entry.PositionEnd;
                        MultiSelectIndicatorCell cell = entry.ObjTransform.GetComponentInChildren<MultiSelectIndicatorCell>();
                        if (cell != null) cell.PlayOutro();
                    }
                }
            }
            else
            {
                // Wait a bit to unblock control, otherwise not everyone is visible
                OutroDelay -= deltaTime;
                if (OutroDelay <= 0f)
                {
                    foreach (LerpEntry entry in Lerps)
                    {
                        entry.ObjTransform.position = entry.PositionEnd;

                        MultiSelectIndicatorCell cell = entry.ObjTransform.GetComponentInChildren<MultiSelectIndicatorCell>();
                        // The indicator is detached only after the outro delay, so the outro is
                        // visible on every cell before control returns.
                        if (cell != null) cell.DetachCell();
                    }

                    FinishAction();
                }
            }
        }

        public override void OnFinish()
        {
            ViewBoard.Instance.EnableControl();
            foreach (LerpEntry entry in Lerps)
            {
                entry.ObjTransform.position = entry.PositionEnd;
            }

            foreach (KeyValuePair<ModelCell, ModelCell> pair in Cells)
            {
                ViewCell view = Board.FromHandle(pair.Key);
                ViewCell with = Board.FromHandle(pair.Value);
                // Both cells of each pair are marked as moved, because a value cell's location has
                // changed when it is also a key.
                view.LocationIsDirty();
                with.LocationIsDirty();
            }

            // The model's connectivity is marked dirty after the cells have moved, so it is based
            // on the new layout.
            ViewBoard.Instance.Model.DirtyConnectivity(this);
        }


        private class LerpEntry
        {
            public Transform ObjTransform;
            public Vector3 PositionStart, PositionEnd;
        }
    }
}
