/*
 * Highlights chosen board cells during dialog sequences. HighlightCells spawns a highlight object
 * over each cell, lifts the cell and any shuffle-group visualization there above the dark board
 * overlay, and turns that overlay on. Every spawned object and every changed SetRenderLayer is
 * recorded, so ClearHighlights can destroy the objects, restore the layers and hide the overlay;
 * _highlighting marks that this cleanup is pending.
 */
using System.Collections.Generic;

using UnityEngine;

using Bejeweled.DynamicData;
using Bejeweled.Ui;
using Bejeweled.View;

using Diagnostics = System.Diagnostics;

/// <summary>
/// Handle creating cell highlights
/// </summary>
public class CellHighlightController : MonoBehaviour
{
    public GameObject highlightPrefab;

    bool _highlighting;
    Dictionary<GameObject, List<GameObject>> _highlights = new Dictionary<GameObject, List<GameObject>>();

    List<SetRenderLayer> _alteredRenderLayers = new List<SetRenderLayer>();

    public void HighlightCells(List<Bejeweled.Ui.DialogSequence.DialogElement.CellPosition> cellPositions, bool forceDim = false, GameObject overridePrefab = null)
    {

        GameObject localHighlightPrefab;
        // The override prefab is used only on high-performance devices; on all others the default
        // highlightPrefab is used even when an override is passed.
        if (Bejeweled.App.Platform.HardwareDevice.PerfCaps == Bejeweled.Platform.HardwareDevice.DeviceCaps.High)
        {
            localHighlightPrefab = (overridePrefab != null) ? overridePrefab : highlightPrefab;
        }
        else
        {
            localHighlightPrefab = highlightPrefab;
        }

        // An empty list with forceDim still dims the board and marks highlighting active, but
        // creates no highlight objects; an empty list without forceDim does nothing.
        if (cellPositions.Count > 0 || forceDim)
        {
            _highlighting = true;

            GameObject worldSpaceCanvas = Hud.Instance.GetLevelHUD().GetWorldSpaceCanvas();

            // Shuffle groups are looked up once per call rather than once per cell, since
            // FindObjectsOfType scans the whole scene.
            var shuffleGroups = FindObjectsOfType(typeof(ShuffleGroup));
            int shuffleCount = shuffleGroups.Length;

            for (int i = 0, iLen = cellPositions.Count; i < iLen; i++)
            {
                var cellPos = cellPositions[i];
                ViewCell cell = GetCellAtPosition(cellPos);

                GameObject obj = Instantiate(localHighlightPrefab);
                obj.transform.SetParent(worldSpaceCanvas.transform);
                obj.transform.position = cell.transform.position;

                obj.GetComponent<Bejeweled.Ui.CellHighlightBorderHelper>().Initialize(cellPos.x, cellPos.y, cellPositions, true);
                // Highlights are grouped under the prefab that created them, and repeated calls
                // keep appending to the same list until ClearHighlights.
                if (!_highlights.ContainsKey(localHighlightPrefab))
                {
                    _highlights[localHighlightPrefab] = new List<GameObject>();
                }
                _highlights[localHighlightPrefab].Add(obj);

                // fix up jellies in visualization group
                for (int j = 0; j < shuffleCount; j++)
                {
                    var shuffle = shuffleGroups[j] as ShuffleGroup;
                    if (shuffle.Visualization != null)
                    {
                        var vis = shuffle.Visualization.GetVisualizationAt(cellPos.x, cellPos.y);
                        if (vis)
                        {
                            UpdateLayerToAboveDarkOverlay(vis, 0);
                        }
                    }
                }

                UpdateLayerToAboveDarkOverlay(cell.gameObject, 1);
            }

            SetDarkBoardOverlayActive(true);
            
        }
    }

    /// <summary>
    /// Are we showing highlights right now? Returns true if
    /// HighlightCells has been called with non-empty list
    /// and ClearHighlights has not been called sense the last
    /// call to HighlightCells.
    /// </summary>
    public bool IsShowingHighlights()
    {
        return _highlighting;
    }

    ViewCell GetCellAtPosition(Bejeweled.Ui.DialogSequence.DialogElement.CellPosition cellPosition)
    {
        ViewCell viewCell = ViewBoard.Instance.FindCell(cellPosition.x, cellPosition.y);

        if(viewCell == null)
        {
            // A missing cell fails a System.Diagnostics debug assertion, which only fires in
            // builds with DEBUG defined, and null is still returned.
            Diagnostics.Debug.Assert(false, "Could not find view cell for cell position ("+cellPosition.x+","+cellPosition.y+")");
        }

        return viewCell;
    }

    public void ClearHighlights()
    {
        int count;

        // Destroyed objects are removed from their lists, but the prefab keys stay in the
        // dictionary and are reused by the next HighlightCells call.
        foreach (var pair in _highlights)
        {
            var key = pair.Key;
            count = _highlights[key].Count;

            for (int i = 0; i < count; i++)
            {
                Destroy(_highlights[key][i]);
            }

            _highlights[key].Clear();
        }

        count = _alteredRenderLayers.Count;

        for (int i = 0; i < count; i++)
        {
            SetRenderLayer layer = _alteredRenderLayers[i];

            // Components destroyed while highlighted compare equal to null under Unity's object
            // equality and are skipped.
            if (layer != null)
            {
                layer.ResetLayerDetails();
            }
        }

        _alteredRenderLayers.Clear();

        SetDarkBoardOverlayActive(false);

        _highlighting = false;
    }

    void UpdateLayerToAboveDarkOverlay(GameObject obj, int offset)
    {
        SetRenderLayer[] layers = obj.GetComponentsInChildren<SetRenderLayer>();

        foreach (var l in layers)
        {
            // The current numeric layer is handed to UpdateLayerDetails, and each changed
            // component is recorded so ClearHighlights can call ResetLayerDetails on it.
            int orig = l.GetNumericRenderLayer();

            l.UpdateLayerDetails(RenderLayerTarget.GemForeground, offset, orig);
            _alteredRenderLayers.Add(l);
        }
    }

    void SetDarkBoardOverlayActive(bool active)
    {
        // Each link from the level HUD to the overlay is null-checked, so calling this with no
        // level HUD loaded simply does nothing.
        LevelHUD LevelHUD = Hud.Instance.GetLevelHUD();
        if (LevelHUD != null)
        {
            GameObject worldSpaceUI = LevelHUD.GetWorldSpaceCanvas();

            if (worldSpaceUI != null)
            {
                WorldSpaceUIHelper worldSpaceUIHelper = worldSpaceUI.GetComponent<WorldSpaceUIHelper>();

                if (worldSpaceUIHelper != null)
                {
                    worldSpaceUIHelper.DarkBoardOverlay.SetActive(active);
                }
            }
        }
    }
}
