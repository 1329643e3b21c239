/*
 * Represents one level on the saga map. Each node registers itself in a static set for its
 * lifetime, loads its LevelDescription from the player's metagame on first need, and uses level
 * progress to decide whether the attached UIButtonMapLevelNode shows as locked, active or won.
 * Clicks select the level through the SagaMap, and drags scroll the map's control. The animation
 * methods each wait one frame in a coroutine, then drive the visual if one is attached, or call
 * the completion callback directly when none is.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using Bejeweled.Content;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

#endregion

namespace Bejeweled.Meta.Saga {
    public class SagaMapNode : MonoBehaviour {
        /// <summary>
        /// Registry of existing nodes, kept in sync by Awake and OnDestroy.
        /// </summary>
        public static readonly HashSet<SagaMapNode> Instances = new HashSet<SagaMapNode>();
        public TextMeshProUGUI NumberLabel;
        public int LevelIndex;
        public SagaMap Map;

        [NonSerialized] public LevelDescription Description;

        [NonSerialized] public UIButtonMapLevelNode nodeVisual;

        private bool IsLocked;
        private bool dragging;

        public bool IsProxy { get; set; }

        private void Awake() {
            Instances.Add(this);
        }

        private void OnDestroy() {
            Instances.Remove(this);
        }

        private void Start() {
            Initialize();
        }

        private void Initialize() {
            dragging = false;

            // Fetches only when unset, so a Description assigned from outside is kept and no label
            // text is written for it here.
            if (Description == null) {
                var metagame = (ISagaMapProgression) App.LocalPlayer.Metagame;
                Description = metagame.DescriptionFromIndex(LevelIndex);
                AssignLabelText(Description);
            }
        }

        /// <summary>
        ///     Assigns the given nodeVisual to this node and configures it.
        /// </summary>
        public void AssignNodeVisual(UIButtonMapLevelNode newVis) {
            // Runs here as well as in Start because a visual can be assigned before Start, and the
            // won check below needs Description.
            Initialize();
            nodeVisual = newVis;
            nodeVisual.AssignMapNode(this);

            //this assumes that we want the current level unlocked no matter what
            var previousLevel = LevelIndex - 1;
            // A node is locked unless the previous level is won; for example, LevelIndex 5 opens
            // once level 4 is won.
            IsLocked = !App.LocalPlayer.Profile.GetLevelProgress().HasWonLevel(previousLevel);
            var levelWon = Description != null && App.LocalPlayer.Profile.GetLevelProgress().HasWonLevel(LevelIndex);

            // Locked nodes are disabled; an open node is Active until won and Unlocked afterwards.
            nodeVisual.isEnabled = !IsLocked;
            if (IsLocked) {
                nodeVisual.NodeState = UIButtonMapLevelNode.MapLevelNodeState.Locked;
            }
            else if (!levelWon) {
                nodeVisual.NodeState = UIButtonMapLevelNode.MapLevelNodeState.Active;
            }
            else {
                nodeVisual.NodeState = UIButtonMapLevelNode.MapLevelNodeState.Unlocked;
            }
            NumberLabel.gameObject.SetActive(true);
        }

        /// <summary>
        /// Only hides the label and drops this node's reference; clearing the visual's link back to
        /// the node is left to the caller.
        /// </summary>
        public void UnassignNodeVisual() {
            NumberLabel.gameObject.SetActive(false);
            nodeVisual = null;
        }

        public void OnClick() {
            // Clicks are ignored while a drag begun on this node is in progress.
            if (!IsLocked && (Description != null) && Map.IsMapNodeSelectionEnabled() && !dragging) {
                var levelComplete = Description != null && App.LocalPlayer.Profile.GetLevelProgress().HasWonLevel(LevelIndex);
                Map.SelectLevel(Description, Description.SceneFilename, levelComplete);
            }
        }

        private void AssignLabelText(LevelDescription description) {
            if (NumberLabel != null) {
                NumberLabel.text = LevelIndex.ToString();
            }
        }

        public void OnDragStarted(BaseEventData eventData) {
            // If scrolling is disabled through the MapControl, ignore the event:
            if (Map.mapControl.IsScrollingDisabled()) {
                return;
            }

            dragging = true;
        }

        public void OnDrag(BaseEventData eventData) {
            // If scrolling is disabled through the MapControl, ignore the event:
            if (Map.mapControl.IsScrollingDisabled()) {
                return;
            }

            var data = (PointerEventData) eventData;
            // The pointer delta is negated so the map scrolls opposite to the finger's horizontal
            // motion.
            Map.mapControl.ScrollByDelta(-data.delta.x);
        }

        public void OnDragEnded(BaseEventData eventData) {
            // If scrolling is disabled through the MapControl, ignore the event:
            if (Map.mapControl.IsScrollingDisabled()) {
                return;
            }

            var data = (PointerEventData) eventData;
            // The last pointer delta seeds the map's coasting after release.
            Map.mapControl.ApplyDragInertia(-data.delta.x);
            dragging = false;
        }

        #region Map Node Animations

        public void AnimateStarsEarned(int starsEarned, bool firstWin, Action onComplete) {
            StartCoroutine(AnimateStarsCoroutine(starsEarned, firstWin, onComplete));
        }

        private IEnumerator AnimateStarsCoroutine(int starsEarned, bool firstWin, Action onComplete) {
            // Waits one frame before reading star progress.
            yield return null;

            var currentStars = App.LocalPlayer.Profile.GetLevelProgress().GetStarsEarnedForLevel(Description.SceneFilename);
            // oldStars is the count before this win: with 3 stars now and 1 just earned it is 2,
            // and on a first win it is 0.
            var oldStars = firstWin ? 0 : currentStars - starsEarned;

            if (nodeVisual == null) {
                if (onComplete != null) {
                    onComplete();
                }
            }
            else {
                nodeVisual.AnimateStarsEarned(oldStars, currentStars, firstWin, onComplete);
            }
        }

        public void AnimateNodeActivation(Action onComplete) {
            // Selection stays disabled until the activation animation reports completion, or until
            // the next frame when no visual is attached.
            Map.DisableMapNodeSelection();
            StartCoroutine(AnimateActivationCoroutine(onComplete));
        }

        private IEnumerator AnimateActivationCoroutine(Action onComplete) {
            yield return null;
            if (nodeVisual == null) {
                if (onComplete != null) {
                    onComplete();
                }
                Map.EnableMapNodeSelection();
            }
            else {
                nodeVisual.AnimateNodeActivation(
                    () => {
                        if (onComplete != null) {
                            onComplete();
                        }
                        Map.EnableMapNodeSelection();
                    });
            }
        }

        public void AnimateNodeDeactivation() {
            StartCoroutine(AnimateDeactivationCoroutine());
            // Selection is re-enabled at once, before the deferred deactivation animation runs.
            Map.EnableMapNodeSelection();
        }

        private IEnumerator AnimateDeactivationCoroutine() {
            yield return null;
            if (nodeVisual != null) {
                nodeVisual.AnimateNodeDeactivation();
            }
        }

        public void AnimateNodeReactivation() {
            StartCoroutine(AnimateReactivationCoroutine());
        }

        private IEnumerator AnimateReactivationCoroutine() {
            yield return null;
            if (nodeVisual != null) {
                nodeVisual.AnimateNodeReactivation();
            }
        }

        public void AnimateNodeSelection(Action onComplete) {
            StartCoroutine(AnimateSelectionCoroutine(onComplete));
        }

        private IEnumerator AnimateSelectionCoroutine(Action onComplete) {
            yield return null;
            if (nodeVisual != null) {
                nodeVisual.AnimateNodeSelection(onComplete);
            }
            else if (onComplete != null) {
                onComplete();
            }
        }

        public void AnimateNodeDeselection() {
            StartCoroutine(AnimateDeselectionCoroutine());
        }

        private IEnumerator AnimateDeselectionCoroutine() {
            yield return null;
            if (nodeVisual != null) {
                nodeVisual.AnimateNodeDeselection();
            }
        }

        public void SetNodeStateNextFrame(UIButtonMapLevelNode.MapLevelNodeState state) {
            StartCoroutine(SetNodeStateCoroutine(state));
        }

        private IEnumerator SetNodeStateCoroutine(UIButtonMapLevelNode.MapLevelNodeState state) {
            // Deferred by one frame; if the visual was unassigned meanwhile, the state change is
            // dropped.
            yield return null;
            if (nodeVisual != null) {
                nodeVisual.NodeState = state;
            }
        }

        #endregion
    }
}
