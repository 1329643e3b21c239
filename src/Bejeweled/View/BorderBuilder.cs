/*
 * Builds the border and fill objects that outline the board's playable area and calls the snapshot
 * controller once they exist. ConstructBorders gathers grid cells from several sources: view
 * cells, accordion extensions, shuffle chains, standalone shuffles and cloud groups copied at each
 * anchor. It keeps each cell's grid position, world position and current-shuffle flag in three
 * index-aligned lists. Accordion and cloud shapes get their own border and fill objects first. A
 * final pass then instantiates a normal or current border for every collected cell through
 * MakeBorderCell.
 */
using System;
using System.Collections.Generic;
using Bejeweled.Ui;
using UnityEngine;
using CellPosition = Bejeweled.Ui.DialogSequence.DialogElement.CellPosition;

namespace Bejeweled.View {
    /// <summary>
    /// Prefab fields are instantiated as-is; the chosen border prefab must carry a
    /// CellHighlightBorderHelper or MakeBorderCell fails on the null helper.
    /// </summary>
    public class BorderBuilder : MonoBehaviour {
        public GameObject CellBorderPrefab;
        public GameObject CurrentCellBorderPrefab;
        public GameObject CloudBorderPrefab;
        public GameObject CloudFillPrefab;
        public GameObject BlackHoleBorderPrefab;
        public GameObject BlackHoleFillPrefab;

        /// <summary>
        /// Receives StartUpdateRender only after every border has been created.
        /// </summary>
        public SnapshotController Controller;
        public GameObject View;
        
        /// <summary>
        /// Set from View at the start of ConstructBorders; every border is parented here with world
        /// positions kept.
        /// </summary>
        private Transform ViewParent;

        /// <summary>
        /// Should run after the board's cells exist under ViewBoard.Instance, since every source is
        /// read from its children.
        /// </summary>
        public void ConstructBorders()
        {
            ViewParent = View.transform;
            // An empty container created at the view's origin (worldPositionStays false) that
            // holds all black hole and cloud fills.
            var fills = new GameObject();
            fills.name = "BorderFills";
            fills.transform.SetParent(ViewParent, false);
            IViewBorderableCell[] cells = ViewBoard.Instance.GetComponentsInChildren<ViewCell>();

            // String keys "x_y" of grid cells already seen, used to stop shuffle and cloud passes
            // from adding a cell twice.
            HashSet<string> cellPositions = new HashSet<string>();
            // This list, allGridPositions and cellIsCurrent are index-aligned: every add to one
            // must be matched by an add to the other two, or the final loop pairs the wrong world
            // position or prefab.
            List<Vector3> allGridCellPositions = new List<Vector3>();
            List<CellPosition> allGridPositions = new List<CellPosition>();
            // Anchors already expanded, so an anchor listed by more than one CellGroup is drawn
            // once.
            List<GroupAnchor> anchors = new List<GroupAnchor>();
            List<bool> cellIsCurrent = new List<bool>();
            
            bool hasShuffle = false;

            int count = cells.Length;
            for (int i = 0; i < count; i++) {
                var cell = cells[i];
                var viewcell = cell as ViewCell;
                var component = cell as MonoBehaviour;
                var accordionFixture = component.GetComponentInChildren<AccordionFixture>();
                var shuffleLocal = component.GetComponent<Shuffle>();
                var shuffle = false;
                var position = $"{cell.GridX()}_{cell.GridY()}";
                // The key is recorded before the skip below, so skipped spawnpoint and accordion
                // cells still block later passes from adding a border at that spot.
                cellPositions.Add(position);
                if (viewcell != null && (viewcell.IsSpawnpoint || viewcell.IsAccordionCell && accordionFixture == null)) {
                    continue;
                }

                if (shuffleLocal != null) {
                    hasShuffle = true;
                    var group = shuffleLocal.GetComponentInParent<ShuffleGroup>();
                    // The flag is true only when the cell's ShuffleGroup uses
                    // CurrentShuffleVisualization; it later selects CurrentCellBorderPrefab.
                    shuffle = group.Visualization is CurrentShuffleVisualization;
                }

                allGridPositions.Add(new CellPosition{x=cell.GridX(),y=cell.GridY()});
                var worldPos = component.transform.position;
                allGridCellPositions.Add(worldPos);
                cellIsCurrent.Add(shuffle);

                if (accordionFixture != null) {
                    List<Vector3> allAccPos = new List<Vector3>();
                    List<CellPosition> allAccGrid = new List<CellPosition>();
                    allAccGrid.Add(new CellPosition{x=cell.GridX(),y=cell.GridY()});
                    allAccPos.Add(worldPos);
                    // Grid y grows downward while world y grows upward. With UpCells = 2 at grid
                    // (3,5), this adds (3,4) and (3,3) at world offsets +1 and +2 in y.
                    for (int j = 1; j < accordionFixture.UpCells + 1; j++) {
                        var up = new CellPosition{x=cell.GridX(),y=cell.GridY()-j};
                        allGridPositions.Add(up);
                        allAccGrid.Add(up);
                        var accPos = (Vector3) (worldPos + new Vector3(0, j, 0));
                        allGridCellPositions.Add(accPos);
                        allAccPos.Add(accPos);
                        cellIsCurrent.Add(false);
                    }
                    for (int j = 1; j < accordionFixture.DownCells + 1; j++) {
                        var up = new CellPosition{x=cell.GridX(),y=cell.GridY()+j};
                        allGridPositions.Add(up);
                        allAccGrid.Add(up);
                        var accPos = (Vector3) (worldPos + new Vector3(0, -j, 0));
                        allGridCellPositions.Add(accPos);
                        allAccPos.Add(accPos);
                        cellIsCurrent.Add(false);
                    }
                    for (int j = 1; j < accordionFixture.LeftCells + 1; j++) {
                        var up = new CellPosition{x=cell.GridX()-j,y=cell.GridY()};
                        allGridPositions.Add(up);
                        allAccGrid.Add(up);
                        var accPos = (Vector3) (worldPos + new Vector3(-j, 0, 0));
                        allGridCellPositions.Add(accPos);
                        allAccPos.Add(accPos);
                        cellIsCurrent.Add(false);
                    }
                    for (int j = 1; j < accordionFixture.RightCells + 1; j++) {
                        var up = new CellPosition{x=cell.GridX()+j,y=cell.GridY()};
                        allGridPositions.Add(up);
                        allAccGrid.Add(up);
                        var accPos = (Vector3) (worldPos + new Vector3(j, 0, 0));
                        allGridCellPositions.Add(accPos);
                        allAccPos.Add(accPos);
                        cellIsCurrent.Add(false);
                    }
                    
                    // Black hole borders are computed against only this accordion's cells and are
                    // kept even when Initialize returns false, because destroyIfNotOnEdge is
                    // false.
                    int count2 = allAccGrid.Count;
                    for (int j = 0; j < count2; j++) {
                        var grid = allAccGrid[j];
                        var name = $"CellBorder_{grid.x}_{grid.y}_BlackHole";
                        var worldpos = allAccPos[j];
                        var go = MakeBorderCell(BlackHoleBorderPrefab, name, worldpos, grid, allAccGrid, false);
                        if (go != null) {
                            go.transform.SetParent(ViewParent, true);
                        }
                        
                        var fill = Instantiate(BlackHoleFillPrefab, worldpos, Quaternion.identity);
                        fill.transform.SetParent(fills.transform, true);
                    }
                    
                }
                
                // Walks the Next ring from this shuffle until it returns to it. Only links without
                // a borderable cell are added, each carrying the starting cell's current flag and
                // deduplicated by cellPositions.
                if (shuffleLocal != null) {
                    var next = shuffleLocal.Next;
                    while (next != shuffleLocal) {
                        var viewborder = next.GetComponent<IViewBorderableCell>();
                        if (viewborder == null) {
                            int x, y;
                            ViewCell.TransitionToXY(next.transform, out x, out y);
                            if (cellPositions.Add($"{x}_{y}")) {
                                allGridPositions.Add(new CellPosition{x=x,y=y});
                                allGridCellPositions.Add(next.transform.position);
                                cellIsCurrent.Add(shuffle);
                            }
                        }
                        
                        next = next.Next;
                    }
                }
            }

            // Adds the remaining non-visual shuffles whose cells were not reached above; these
            // always use the normal border.
            if (hasShuffle) {
                var allShuffles = ViewBoard.Instance.GetComponentsInChildren<Shuffle>();
                int count1 = allShuffles.Length;
                for (int i = 0; i < count1; i++) {
                    var allShuffle = allShuffles[i];
                    if (allShuffle.IsOnlyVisual) {
                        continue;
                    }

                    var pos = allShuffle.transform;
                    int x, y;
                    ViewCell.TransitionToXY(pos, out x, out y);
                    var position = $"{x}_{y}";
                    if (cellPositions.Contains(position)) {
                        continue;
                    }
                    cellPositions.Add(position);
                    allGridPositions.Add(new CellPosition{x=x,y=y});
                    allGridCellPositions.Add(pos.position);
                    cellIsCurrent.Add(false);
                }
            }
            
            foreach(var groupLocal in ViewBoard.Instance.GetComponentsInChildren<CellGroup>()) {
                // Local positions of the group's view cells form a shape that is stamped at every
                // anchor's world position.
                var views = groupLocal.GetComponentsInChildren<ViewCell>();
                var length = views.Length;
                List<Vector3> groupViewPositions = new List<Vector3>();
                for (int i = 0; i < length; i++) {
                    groupViewPositions.Add(views[i].transform.localPosition);
                }
                    
                foreach (var andchor in groupLocal.Anchors) {
                    if (!anchors.Contains(andchor)) {
                        anchors.Add(andchor);
                        List<Vector3> allcPositions = new List<Vector3>();
                        List<CellPosition> allGridPositionsSpecific = new List<CellPosition>();
                        
                        for (int i = 0; i < length; i++) {
                            var localPosCell = groupViewPositions[i];
                            // World cell position = anchor world position + cell local position;
                            // TransitionToXY turns it into grid coordinates.
                            var cellPos = (Vector3) (andchor.transform.position + localPosCell);

                            int x, y;
                            ViewCell.TransitionToXY(cellPos, out x, out y);
                            var position = $"{x}_{y}";
                            // New cells join the global lists so the final pass outlines them, but
                            // allGridPositionsSpecific keeps every copied cell so the cloud border
                            // sees the whole shape.
                            if (!cellPositions.Contains(position)) {
                                cellPositions.Add(position);
                                allGridPositions.Add(new CellPosition{x=x,y=y});
                                allGridCellPositions.Add(cellPos);
                                cellIsCurrent.Add(false);
                            }

                            allcPositions.Add(cellPos);
                            allGridPositionsSpecific.Add(new CellPosition{x=x,y=y});
                        }

                        for (int i = 0; i < length; i++) {
                            var grid = allGridPositionsSpecific[i];
                            var name = $"CellBorder_{grid.x}_{grid.y}_Cloud";
                            var worldpos = allcPositions[i];
                            // Cloud borders are built against only this anchor's copy of the shape
                            // and are never destroyed here.
                            var go = MakeBorderCell(CloudBorderPrefab, name, worldpos, grid, allGridPositionsSpecific, false);
                            if (go != null) {
                                go.transform.SetParent(ViewParent, true);
                            }

                            var fill = Instantiate(CloudFillPrefab, worldpos, Quaternion.identity);
                            fill.transform.SetParent(fills.transform, true);
                        }
                    }
                }
            }
            
            // The final pass tests every cell against the full combined list, so a border survives
            // only where Initialize returns true.
            count = allGridPositions.Count;
            for (int i = 0; i < count; i++)
            {
                var position = allGridPositions[i];
                var prefab = cellIsCurrent[i] ? CurrentCellBorderPrefab : CellBorderPrefab;
                var name = $"CellBorder_{position.x}_{position.y}_{(cellIsCurrent[i] ? "Current" : "Normal")}";
                // destroyIfNotOnEdge takes its default of true here, so MakeBorderCell may return
                // null.
                var go = MakeBorderCell(prefab, name, allGridCellPositions[i], allGridPositions[i], allGridPositions);
                if (go != null) {
                    go.transform.SetParent(ViewParent, true);
                }
            }
            
            // Runs after all borders and fills are created and parented.
            Controller.StartUpdateRender();
        }

        /// <summary>
        /// Returns the new border object, or null after destroying it when the helper's Initialize
        /// returns false and destroyIfNotOnEdge is true.
        /// </summary>
        private GameObject MakeBorderCell(GameObject prefab, string name, Vector3 worldPosition, CellPosition gridPosition, List<CellPosition> allGridPositions, bool destroyIfNotOnEdge = true)
        {
            var go = Instantiate(prefab);
            go.name = name;
            // z is forced to 0 so every border lies on one plane whatever the depth of the source
            // cell or shuffle transform.
            worldPosition.z = 0;
            go.transform.position = worldPosition;
            var helper = go.GetComponent<CellHighlightBorderHelper>();
            // The helper receives the cell's grid coordinates, the list of neighbours it is judged
            // against and the destroy flag.
            var closed = helper.Initialize(gridPosition.x, gridPosition.y, allGridPositions, destroyIfNotOnEdge);
            
            if (!closed && destroyIfNotOnEdge) {
                Destroy(go);
                return null;
            }
            return go;
        }
    }
}
