#region

using System.Collections.Generic;
using Bejeweled.Content;
using Bejeweled.Meta.Saga;
using UnityEngine;

#endregion

/// <summary>
///     Used by the SinglePlayerMap scene to generate and place the map nodes, and activate/deactivate view dependent nodes
///     as needed.
/// </summary>
public class MapNodePlacer : MonoBehaviour {
    public CampaignDescription campaign;
    public SplinePath path;
    public SagaMap sagaMap;
    public GameObject nodePrefab;
    public GameObject nodeVisualPrefab;
    public Transform nodeParent;
    public int maxSimultaneousVisuals;
    public int VisualOffsetIndex;

    private List<SagaMapNode> mapNodes;

    // Node visual assignment management
    private MapNodePositioner _positioner;
    private int _centeredOnIndex = -1;
    private List<int> _protectedNodeIndices = new List<int>();
    private List<UIButtonMapLevelNode> _nodeVisualPool = new List<UIButtonMapLevelNode>();

    public int CurrentlyMinActiveNode {
        get {
            return _centeredOnIndex + VisualOffsetIndex - maxSimultaneousVisuals / 2;
        }
    }

    public int CurrentlyMaxActiveNode {
        get {
            return CurrentlyMinActiveNode + maxSimultaneousVisuals;
        }
    }

    public int CurrentlyCenteredIndex {
        get {
            return _centeredOnIndex + VisualOffsetIndex;
        }
    }

    private void Start() {
        BuildAndPlaceNodes();

        sagaMap.mapControl.OnScrolled += HandleOnScrolled;
        sagaMap.OnLevelNeeded += CreateTrueMapNodeIfNeeded;
    }

    /// <summary>
    /// Generates proxied map node's and places them within the SinglePlayerMap.
    /// </summary>
    public void BuildAndPlaceNodes() {
        var numberOfLevels = campaign.LevelDescriptions.Count;
        mapNodes = new List<SagaMapNode>();

        _positioner = new MapNodePositioner(campaign.LevelDescriptions.Count, path);

        for (var level = 1; level < numberOfLevels; level++) { // Start at 1. Assumes one GrassHeaven and no less than one level.
            var mapNodePosition = _positioner.GetNextMapNodePosition();
            var newNodeObject = new GameObject();
            newNodeObject.name = nodePrefab.name + "_" + level.ToString("D3") + " (proxy)";
            newNodeObject.transform.position = mapNodePosition;
            var sagaMapNode = newNodeObject.AddComponent<SagaMapNode>();
            sagaMapNode.LevelIndex = level;
            sagaMapNode.Map = sagaMap;
            sagaMapNode.IsProxy = true;
            mapNodes.Add(sagaMapNode);
        }

        sagaMap.SetMapNodes(mapNodes.ToArray());
        if (_centeredOnIndex != -1) {
            SetNodeVisualsAroundIndex(_centeredOnIndex);
        }
    }

    /// <summary>
    /// Assigns and unassigns map node visuals so there are only enough map node visuals to cover the visible map.
    /// </summary>
    /// <param name="centerIndex">The index that the player is centered on.</param>
    public void SetNodeVisualsAroundIndex(int centerIndex) {
        // Cache it in case we are invoked before we are ready
        _centeredOnIndex = centerIndex;

        // Offset by the configurable visual offset index
        var viewCenterIndex = centerIndex + VisualOffsetIndex;

        // Just pretend we didn't get invoked if our node list doesn't exist yet
        if (mapNodes == null) {
            return;
        }

        // Calculate desired index range of active map node visuals
        var minActiveIndex = viewCenterIndex - (maxSimultaneousVisuals / 2);
        minActiveIndex = Mathf.Max(0, minActiveIndex);
        var maxActiveIndex = maxSimultaneousVisuals + minActiveIndex;
        maxActiveIndex = Mathf.Min(maxActiveIndex, mapNodes.Count - 1);

        // Everything below our min active index needs to be released to the pool
        for (var i = 0; i < minActiveIndex; i++) {
            ReleaseVisualToPool(i);
        }

        // Everything above our max active index needs to be released to the pool
        for (var i = maxActiveIndex + 1; i < mapNodes.Count; i++) {
            ReleaseVisualToPool(i);
        }

        // Get every thing that needs to be assigned, up and running
        for (var i = minActiveIndex; i <= maxActiveIndex; i++) {
            AssignVisualFromPool(i);
        }
    }

    /// <summary>
    /// Prevents a node from being unassigned from its visual regardless of position.
    /// </summary>
    /// <param name="index">The zero-based level index to protect.</param>
    public void SetNodeProtected(int index) {
        if (!_protectedNodeIndices.Contains(index)) {
            _protectedNodeIndices.Add(index);
        }
    }

    /// <summary>
    /// Allows the node at the specified zero-based index to ignore its current protection
    /// and thus, visual assignment/unassignment policies.
    /// </summary>
    /// <param name="index">The zero-based level index to unprotect.</param>
    public void SetNodeUnprotected(int index) {
        if (_protectedNodeIndices.Contains(index)) {
            _protectedNodeIndices.Remove(index);
        }
    }

    /// <summary>
    /// Gets the specified map node visually ready for reuse
    /// </summary>
    ///<param name="index">The zero-based index of the map node to release.</param>
    private void ReleaseVisualToPool(int index) {
        var visual = mapNodes[index].nodeVisual;
        if (visual != null && !_protectedNodeIndices.Contains(index)) {
            visual.UnassignMapNode();
            mapNodes[index].UnassignNodeVisual();
        }
    }

    /// <summary>
    /// Creates a map node object if one is not set at the specified index.
    /// </summary>
    /// <remarks>
    /// The methodology with this method is that we are placing nodes so they have a normalized placement along
    /// the path. For example, if we have 101 nodes, #51 will be place smack in the middle of the path. We can't do
    /// this until the proper number of nodes are created, thus the proxy node solution.
    /// </remarks>
    /// <see cref="BuildAndPlaceNodes"/>
    private void CreateTrueMapNodeIfNeeded(int level) {
        var index = level - 1;
        var node = mapNodes[index];
        if (node.IsProxy) {
            var newNodeObject = Instantiate(nodePrefab);
            newNodeObject.name = nodePrefab.name + "_" + level.ToString("D3");
            newNodeObject.transform.position = node.gameObject.transform.position;
            var newNode = newNodeObject.GetComponent<SagaMapNode>();
            newNode.LevelIndex = level;
            newNode.Map = sagaMap;
            newNode.IsProxy = false;
            mapNodes[index] = newNode;
            Destroy(node.gameObject);
            node = newNode;
            sagaMap.SetMapNode(index, node);
        }
    }

    /// <summary>
    /// Assigns an unassigned/available UILevelNode visual so that it can be used within the scene.
    /// </summary>
    /// <param name="index">The zero-based index of the map node that needs the node visual assigned.</param>
    private void AssignVisualFromPool(int index) {
        var level = index + 1;
        CreateTrueMapNodeIfNeeded(level);

        var node = mapNodes[index];

        if (node.nodeVisual != null) {
            return;
        }

        if (node.transform.parent == null) {
            node.transform.SetParent(nodeParent);
            node.transform.SetAsFirstSibling();
        }

        // Search for a free button in the object pool
        var nodePoolCount = _nodeVisualPool.Count;
        for (var i = 0; i < nodePoolCount; i++) {
            if (_nodeVisualPool[i].mapNode == null) {
                node.AssignNodeVisual(_nodeVisualPool[i]);

                _nodeVisualPool[i].currentNodeIndex = index;
                _nodeVisualPool[i].transform.SetParent(node.transform, false);
                return;
            }
        }

        // We didn't find one, make a new one and put it to use!
        var newVisualObject = Instantiate(nodeVisualPrefab);
        var newNodeVisual = newVisualObject.GetComponent<UIButtonMapLevelNode>();
        _nodeVisualPool.Add(newNodeVisual);

        node.AssignNodeVisual(newNodeVisual);

        newNodeVisual.currentNodeIndex = index;
        newNodeVisual.transform.SetParent(node.transform, false);
    }

    private void HandleOnScrolled() {
        SetNodeVisualsAroundIndex(sagaMap.GetNodeIndexForPercentOfMaxDistance(sagaMap.mapControl.GetScrollDistancePercent()));
    }

    #region MapNodePositioner nested private class

    /// <summary>
    /// Contains all logic for calculating the 3D world position of each level map node based on SinglePlayerPath's spline
    /// and all optional MapNodeSpacing objects placed within the scene hierarchy.
    /// </summary>
    private class MapNodePositioner {
        private readonly SplinePath mapNodePath;
        private readonly float normalizedDefaultSpacing;
        private List<SplineSpacing> mapNodeSpacings;
        private int currentSpacingsIndex;
        private int mapNodesAddedAtCurrentSpacing;

        public MapNodePositioner(int numberOfMapNodes, SplinePath mapNodePath) {
            normalizedDefaultSpacing = CalculateNormalizedDefaultSpacing(numberOfMapNodes);
            this.mapNodePath = mapNodePath;
            mapNodeSpacings = GenerateSplineNodeSpacings();
        }

        /// <summary>
        /// Calculates the next 3D world position for the next map node based on the given SinglePlayerSpline and
        /// any optional MapNodeSpacings scene objects.
        /// </summary>
        /// <returns>The 3D world position for the next map node.</returns>
        public Vector3 GetNextMapNodePosition() {
            var normalizedPosition = GetNextMapNodeNormalizedPosition();
            var mapNodePosition = mapNodePath.GetPositionOnPath(normalizedPosition);
            AdvanceToNextMapNode();
            return mapNodePosition;
        }

        private float GetNextMapNodeNormalizedPosition() {
            var normalizedPosition = GetCurrentSpacing().ComputeNormalizedPosition(mapNodesAddedAtCurrentSpacing);

            while (IsNormalizedPositionBeyondCurrentSpacing(normalizedPosition)) {
                AdvanceToNextSpacing();
                normalizedPosition = GetCurrentSpacing().ComputeNormalizedPosition(mapNodesAddedAtCurrentSpacing);
            }

            return normalizedPosition;
        }

        private void AdvanceToNextSpacing() {
            currentSpacingsIndex++;
            mapNodesAddedAtCurrentSpacing = 0;
        }

        private void AdvanceToNextMapNode() {
            mapNodesAddedAtCurrentSpacing++;
        }

        private bool IsNormalizedPositionBeyondCurrentSpacing(float normalizedPosition) {
            if (currentSpacingsIndex == mapNodeSpacings.Count - 1) {
                return false;
            }

            return normalizedPosition >= GetNextSpacing().StartAtNormalizedSplinePosition;
        }

        private SplineSpacing GetCurrentSpacing() {
            return mapNodeSpacings[currentSpacingsIndex];
        }

        private SplineSpacing GetNextSpacing() {
            return mapNodeSpacings[currentSpacingsIndex + 1];
        }

        private List<SplineSpacing> GenerateSplineNodeSpacings() {
            var mapNodeSpacings = new List<SplineSpacing>();
            mapNodeSpacings = AddBeginingDefaultSpacing(mapNodeSpacings);
            mapNodeSpacings = AddDesignerDefinedSpacings(mapNodeSpacings);
            mapNodeSpacings = AddEndingDefaultSpacing(mapNodeSpacings);
            return mapNodeSpacings;
        }

        private List<SplineSpacing> AddBeginingDefaultSpacing(List<SplineSpacing> mapNodeSpacings) {
            mapNodeSpacings.Add(new SplineSpacing(0, normalizedDefaultSpacing));
            return mapNodeSpacings;
        }

        private List<SplineSpacing> AddDesignerDefinedSpacings(List<SplineSpacing> mapNodeSpacings) {
            foreach (var splineNode in mapNodePath.splineNodes) {
                mapNodeSpacings = AddDesignerDefinedSpacingIfPresent(splineNode, mapNodeSpacings);
            }
            return mapNodeSpacings;
        }

        private List<SplineSpacing> AddDesignerDefinedSpacingIfPresent(GameObject splineNode, List<SplineSpacing> mapNodeSpacings) {
            var designerDefinedSpacing = splineNode.GetComponent<MapNodeSpacing>();
            if (designerDefinedSpacing != null) {
                mapNodeSpacings = AddDesignerDefinedSpacing(designerDefinedSpacing, mapNodeSpacings);
            }
            return mapNodeSpacings;
        }

        private List<SplineSpacing> AddDesignerDefinedSpacing(MapNodeSpacing mapNodeSpacing, List<SplineSpacing> mapNodeSpacings) {
            var normalizedSplineNodePosition = mapNodePath.GetApproximateNormalizedDistanceToPoint(mapNodeSpacing.transform.position);
            var normalizedDesignerSpacingDistance = mapNodePath.UnnormalizedToApproximateNormalizedDistance(mapNodeSpacing.SpacingUnnormalizedDistance);

            var splineSpacing = new SplineSpacing(
                normalizedSplineNodePosition,
                normalizedDesignerSpacingDistance
            );

            mapNodeSpacings.Add(splineSpacing);

            return mapNodeSpacings;
        }

        private List<SplineSpacing> AddEndingDefaultSpacing(List<SplineSpacing> mapNodeSpacings) {
            mapNodeSpacings.Add(new SplineSpacing(1, normalizedDefaultSpacing));
            return mapNodeSpacings;
        }

        private static float CalculateNormalizedDefaultSpacing(int numberOfMapNodes) {
            return 1f / numberOfMapNodes;
        }

        #region SplineSpacing nested struct

        /// <summary>
        /// A spacing marker along the path where spacing will take a new normalizedspacing distance
        /// </summary>
        private struct SplineSpacing {
            public readonly float StartAtNormalizedSplinePosition;
            public readonly float NormalizedSpacingDistance;

            public SplineSpacing(float StartAtNormalizedSplinePosition, float NormalizedSpacingDistance) {
                this.StartAtNormalizedSplinePosition = StartAtNormalizedSplinePosition;
                this.NormalizedSpacingDistance = NormalizedSpacingDistance;
            }

            public float ComputeNormalizedPosition(int mapNodesAddedAtCurrentSpacing) {
                return StartAtNormalizedSplinePosition + mapNodesAddedAtCurrentSpacing * NormalizedSpacingDistance;
            }
        }

        #endregion
    }

    #endregion
}
