/*
 * Covers a fixed grid of board cells with a generated overlay mesh and fades it in and out. Create
 * instantiates the prefab, runs the model cells behind ViewBoard's active cells through a caller's
 * filter, and stores the matching view cells as FocusCells. That happens right after Instantiate,
 * before Start runs. Start then calls Tesselate, which lays out a 16 by 20 grid of tiles, each a 3
 * by 3 patch of quads with white vertex colors, sets the focus cells' vertices to fully
 * transparent and then starts FadeIn. Exit runs FadeOut, which destroys the object, and OnDestroy
 * then destroys the generated mesh.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Bejeweled.Model;

namespace Bejeweled.View
{
    [RequireComponent(typeof(MeshFilter))]
    [RequireComponent(typeof(MeshRenderer))]
    public class BoardScreen : MonoBehaviour
    {
        /// <summary>
        /// Receives the model cells for every active view cell and returns the subset whose view
        /// cells become FocusCells.
        /// </summary>
        public delegate IEnumerable<ModelCell> FilterCellsDelegate(IEnumerable<ModelCell> cells);

        /// <summary>
        /// Read only inside Tesselate, so it must be filled before Start; changes made afterwards
        /// do not alter the mesh.
        /// </summary>
        public List< ViewCell > FocusCells;
        public Camera RenderTextureCamera;

        private int TesselationWidth = 16;        // 16 columns
        private int TesselationHeight = 20;       // and 20 rows
        /// <summary>
        /// Scales both the frame strips' width in the mesh and the matching UV inset.
        /// </summary>
        public  float Border = 0.1f;              // Border to cells is 0.1 cell sizes
        /// <summary>
        /// Kept so OnDestroy can destroy it, because a Mesh built in code is not freed together
        /// with its GameObject.
        /// </summary>
        private Mesh tesselatedMesh;
        
        void Start()
        {
            if( RenderTextureCamera != null )
            {
                RenderTextureCamera.aspect = 1.0f;
            }
            
            // Create the mesh
            Tesselate();

            // Fade in main game
            StartCoroutine( "FadeIn" );
        }

        /// <summary>
        /// Each step starts again from initialColor, so alpha is the original alpha times
        /// SmoothStep(fade) and does not compound. With fade running from 0.1 up by 0.1, the first
        /// step gives about 2.8 percent of the original alpha and the last step gives nearly all of
        /// it.
        /// </summary>
        IEnumerator FadeIn()
        {
            Color initialColor = GetComponent<Renderer>().material.color;
            float fade = 0.1f;
            while (fade <= 1)
            {
                Color newColor = initialColor;
                newColor.a *= Mathf.SmoothStep(0f, 1f, fade);
                GetComponent<Renderer>().material.color = newColor;
                // This wait is shorter than a typical frame, so each step usually advances once
                // per frame.
                yield return new WaitForSeconds(.012f);
                fade += .1f;
            }
        }

        /// <summary>
        /// Mirrors FadeIn from full alpha down to roughly zero, then destroys the GameObject, which
        /// in turn runs OnDestroy and releases the mesh.
        /// </summary>
        IEnumerator FadeOut()
        {
            Color initialColor = GetComponent<Renderer>().material.color;
            float fade = 1f;
            while (fade >= 0)
            {
                Color newColor = initialColor;
                newColor.a *= Mathf.SmoothStep(0f, 1f, fade);
                GetComponent<Renderer>().material.color = newColor;
                yield return new WaitForSeconds(.012f);
                fade -= .1f;
            }
            Destroy(gameObject);
        }
        
        /// <summary>
        /// Fades the overlay out; the object removes itself when the fade completes.
        /// </summary>
        void Exit()
        {
            StartCoroutine( "FadeOut" );
        }

        void OnDestroy()
        {
            if (tesselatedMesh != null)
            {
                Destroy(tesselatedMesh);
                tesselatedMesh = null;
            }
        }

        /// <summary>
        /// Writes newColor to the first index_count slots in indices. A slot at or past the end of
        /// vertexColors is skipped, so a focus cell lying beyond the high end of the grid is partly
        /// or wholly ignored rather than throwing.
        /// </summary>
        void SetVertexColors(ref Color[] vertexColors, int[] indices, int index_count, Color newColor)
        {
            for (int i = 0; i < indices.Length && i < index_count; i++)
            {
                if( indices[i] < vertexColors.Length )
                {
                    vertexColors[indices[i]] = newColor;
                }
            }
        }


        // Setup the complex mesh that contains all meshes needed by the puzzle
        void Tesselate()
        {
            // Nine slots for each point of a 17 by 21 grid of points: (16 + 1) * (20 + 1) * 9 =
            // 3213 entries in each of the vertex, color and UV arrays.
            int vertexCount = (TesselationWidth+1) * (TesselationHeight+1) * 9;
            Vector3[] vertices = new Vector3[vertexCount];
            Color[] vertexColors = new Color[vertexCount];
            Vector2[] uv = new Vector2[vertexCount];
            // The tile's four corners A to D sit half a cell from the cell center along each axis.
            float gemHalfWidth = ViewCell.CellSize*0.5f;
            // With Border 0.1, the corner squares and edge strips are one tenth of a cell wide.
            float mesh_width = ViewCell.CellSize * Border;
            int indices_per_cell = 16;

            for(int row = 0; row < TesselationHeight; ++row)
            {
                for(int col = 0; col < TesselationWidth; ++col)
                {
                    // Tiles are filled in row-major order. For a slot shared with the tile to the
                    // right or in the next row, that later tile's position, color and UV are the
                    // ones kept.
                    int[] vertex_indices = XYToIndices(col, row);

                    if (vertex_indices.Length < indices_per_cell)
                    {
                        continue;
                    }
                    // Shifts grid indices to board coordinates, so columns 0 to 15 cover board x
                    // from -3 to 12 and rows 0 to 19 cover board y from -6 to 13.
                    int x = col - 3;
                    int y = row - 6;

                    Vector3 viewO = new Vector3( 0.0f, 0.0f, 0.0f );
                    // viewO receives the cell's center in x and y, and z stays 0.
                    ViewCell.XYToTransition(x, y, out viewO.x, out viewO.y);

                    // A is offset (-h, +h) from the center, B (+h, +h), C (+h, -h) and D (-h, -h),
                    // where h is half a cell.
                    Vector3 A = viewO + new Vector3(-gemHalfWidth, gemHalfWidth, 0.0f);
                    Vector3 B = viewO + new Vector3(gemHalfWidth, gemHalfWidth, 0.0f);
                    Vector3 C = viewO + new Vector3(gemHalfWidth, -gemHalfWidth, 0.0f);
                    Vector3 D = viewO + new Vector3(-gemHalfWidth, -gemHalfWidth, 0.0f);
                    
                    // Each corner gets a square of four vertices one mesh_width across, inset
                    // toward the cell center. For example, A's square spans from A to A +
                    // (mesh_width, -mesh_width).
                    vertices[vertex_indices[0]]  = A + new Vector3( 0 * mesh_width, 0 * mesh_width, 0.0f);
                    vertices[vertex_indices[1]]  = A + new Vector3( 1 * mesh_width, 0 * mesh_width, 0.0f);
                    vertices[vertex_indices[2]]  = A + new Vector3( 1 * mesh_width, -1 * mesh_width, 0.0f);
                    vertices[vertex_indices[3]]  = A + new Vector3( 0 * mesh_width, -1 * mesh_width, 0.0f);

                    vertices[vertex_indices[4]]  = B + new Vector3(-1 * mesh_width, 0 * mesh_width, 0.0f);
                    vertices[vertex_indices[5]]  = B + new Vector3( 0 * mesh_width, 0 * mesh_width, 0.0f);
                    vertices[vertex_indices[6]]  = B + new Vector3( 0 * mesh_width, -1 * mesh_width, 0.0f);
                    vertices[vertex_indices[7]]  = B + new Vector3(-1 * mesh_width, -1 * mesh_width, 0.0f);

                    vertices[vertex_indices[8]]  = C + new Vector3(-1 * mesh_width, 1 * mesh_width, 0.0f);
                    vertices[vertex_indices[9]]  = C + new Vector3( 0 * mesh_width, 1 * mesh_width, 0.0f);
                    vertices[vertex_indices[10]] = C + new Vector3( 0 * mesh_width, 0 * mesh_width, 0.0f);
                    vertices[vertex_indices[11]] = C + new Vector3(-1 * mesh_width, 0 * mesh_width, 0.0f);

                    vertices[vertex_indices[12]] = D + new Vector3( 0 * mesh_width, 1 * mesh_width, 0.0f);
                    vertices[vertex_indices[13]] = D + new Vector3( 1 * mesh_width, 1 * mesh_width, 0.0f);
                    vertices[vertex_indices[14]] = D + new Vector3( 1 * mesh_width, 0 * mesh_width, 0.0f);
                    vertices[vertex_indices[15]] = D + new Vector3( 0 * mesh_width, 0 * mesh_width, 0.0f);

                    // Every tile starts opaque white; focus cells are overwritten with transparent
                    // after both passes.
                    SetVertexColors(ref vertexColors, vertex_indices, indices_per_cell, Color.white);

                    // Setup the UVs
                    float u0 = col/(float)(TesselationHeight+1);
                    // Both u and v divide by TesselationHeight + 1, which is 21, so column 15 maps
                    // to u from 15/21 to 16/21, about 0.714 to 0.762.
                    float u1 = (col+1)/(float)(TesselationHeight+1);
                    float v0 = row/(float)(TesselationHeight+1);
                    float v1 = (row+1)/(float)(TesselationHeight+1);

                    Vector2 vuv0 = new Vector2(u0, v0);
                    Vector2 vuv1 = new Vector2(u1, v0);
                    Vector2 vuv2 = new Vector2(u1, v1);
                    Vector2 vuv3 = new Vector2(u0, v1); 

                    // The UV counterpart of mesh_width: (1 / 21) * 0.1, about 0.00476 with the
                    // default Border.
                    float tes = (1.0f/(float)(TesselationHeight+1)) * Border;

                    // These UV offsets follow the vertex offsets above sign for sign, so each
                    // corner square samples an inset patch of the texture.
                    uv[vertex_indices[0]]  = vuv0 + new Vector2(0 * tes, 0 * tes);
                    uv[vertex_indices[1]]  = vuv0 + new Vector2(1 * tes, 0 * tes);
                    uv[vertex_indices[2]]  = vuv0 + new Vector2(1 * tes, -1 * tes);
                    uv[vertex_indices[3]]  = vuv0 + new Vector2(0 * tes, -1 * tes);

                    uv[vertex_indices[4]]  = vuv1 + new Vector2(-1 * tes, 0 * tes);
                    uv[vertex_indices[5]]  = vuv1 + new Vector2(0 * tes, 0 * tes);
                    uv[vertex_indices[6]]  = vuv1 + new Vector2(0 * tes, -1 * tes);
                    uv[vertex_indices[7]]  = vuv1 + new Vector2(-1 * tes, -1 * tes);

                    uv[vertex_indices[8]]  = vuv2 + new Vector2(-1 * tes, 1 * tes);
                    uv[vertex_indices[9]]  = vuv2 + new Vector2(0 * tes, 1 * tes);
                    uv[vertex_indices[10]] = vuv2 + new Vector2(0 * tes, 0 * tes);
                    uv[vertex_indices[11]] = vuv2 + new Vector2(-1 * tes, 0 * tes);

                    uv[vertex_indices[12]] = vuv3 + new Vector2(0 * tes, 1 * tes);
                    uv[vertex_indices[13]] = vuv3 + new Vector2(1 * tes, 1 * tes);
                    uv[vertex_indices[14]] = vuv3 + new Vector2(1 * tes, 0 * tes);
                    uv[vertex_indices[15]] = vuv3 + new Vector2(0 * tes, 0 * tes);

                }
            }

            // A second pass adds 18 triangles for each of the 320 tiles, 5760 in all. They form
            // nine quads: four corner squares, four edge strips and the center quad bounded by the
            // inner corners at slots 2, 7, 8 and 13.
            List< int > triangles = new List< int >();
            for(int row = 0; row < TesselationHeight; ++row)
            {
                for(int col = 0; col < TesselationWidth; ++col)
                {
                    int[] vertex_indices = XYToIndices(col, row);

                    triangles.Add(vertex_indices[0]);
                    triangles.Add(vertex_indices[1]);
                    triangles.Add(vertex_indices[3]);

                    triangles.Add(vertex_indices[3]);
                    triangles.Add(vertex_indices[1]);
                    triangles.Add(vertex_indices[2]);

                    triangles.Add(vertex_indices[1]);
                    triangles.Add(vertex_indices[4]);
                    triangles.Add(vertex_indices[2]);

                    triangles.Add(vertex_indices[2]);
                    triangles.Add(vertex_indices[4]);
                    triangles.Add(vertex_indices[7]);

                    triangles.Add(vertex_indices[5]);
                    triangles.Add(vertex_indices[6]);
                    triangles.Add(vertex_indices[4]);

                    triangles.Add(vertex_indices[4]);
                    triangles.Add(vertex_indices[6]);
                    triangles.Add(vertex_indices[7]);

                    triangles.Add(vertex_indices[7]);
                    triangles.Add(vertex_indices[6]);
                    triangles.Add(vertex_indices[8]);

                    triangles.Add(vertex_indices[8]);
                    triangles.Add(vertex_indices[6]);
                    triangles.Add(vertex_indices[9]);

                    triangles.Add(vertex_indices[8]);
                    triangles.Add(vertex_indices[9]);
                    triangles.Add(vertex_indices[11]);

                    triangles.Add(vertex_indices[11]);
                    triangles.Add(vertex_indices[9]);
                    triangles.Add(vertex_indices[10]);

                    triangles.Add(vertex_indices[13]);
                    triangles.Add(vertex_indices[8]);
                    triangles.Add(vertex_indices[14]);

                    triangles.Add(vertex_indices[14]);
                    triangles.Add(vertex_indices[8]);
                    triangles.Add(vertex_indices[11]);

                    triangles.Add(vertex_indices[13]);
                    triangles.Add(vertex_indices[14]);
                    triangles.Add(vertex_indices[12]);

                    triangles.Add(vertex_indices[12]);
                    triangles.Add(vertex_indices[14]);
                    triangles.Add(vertex_indices[15]);

                    // These two triangles form the left edge strip, and the next two form the
                    // center quad.
                    triangles.Add(vertex_indices[3]);
                    triangles.Add(vertex_indices[2]);
                    triangles.Add(vertex_indices[12]);

                    triangles.Add(vertex_indices[12]);
                    triangles.Add(vertex_indices[2]);
                    triangles.Add(vertex_indices[13]);

                    triangles.Add(vertex_indices[2]);
                    triangles.Add(vertex_indices[7]);
                    triangles.Add(vertex_indices[13]);

                    triangles.Add(vertex_indices[13]);
                    triangles.Add(vertex_indices[7]);
                    triangles.Add(vertex_indices[8]);
                }
            }

            // Set the invisible cells
            Color invisible = new Color(0.0f, 0.0f, 0.0f, 0.0f);
            // Only these cells are cut out; every other tile keeps the white set in the first
            // pass.
            foreach (ViewCell cell in FocusCells)
            {
                int x, y;
                ViewCell.TransitionToXY( cell.transform, out x, out y );

                // Adding 3 and 6 reverses the shift used when building tiles, so board cell (0, 0)
                // is tile (3, 6).
                int cellX = x + 3;
                int cellY = y + 6;
                int[] vertex_indices = XYToIndices(cellX, cellY);

                // Because slots are shared, this also makes transparent the vertices that the
                // focus tile shares with its right and next-row neighbours.
                SetVertexColors(ref vertexColors, vertex_indices, indices_per_cell, invisible);
            }

            // Create the mesh
            Mesh mesh = new Mesh { 
                vertices = vertices,
                triangles = triangles.ToArray(),
                colors = vertexColors,
                uv = uv,
                // We do not want to serialize or save any of this
                hideFlags = HideFlags.DontSave
            };
            
            // Apply mesh to the filter
            tesselatedMesh = mesh;
            // Assigned as sharedMesh, so the filter uses the same instance that OnDestroy
            // destroys.
            GetComponent<MeshFilter>().sharedMesh = mesh;

            // Setup the render queue
            GetComponent<Renderer>().sharedMaterial.renderQueue = 5000;
        }

        /// <summary>
        /// Maps tile (x, y) to 16 vertex slots. Each grid point owns 9 consecutive slots, and a row
        /// of points spans (16 + 1) * 9 = 153 slots, so tile (1, 0) starts at 9 and tile (0, 1)
        /// starts at 153. Slots 5, 6 and 9 of a tile are slots 0, 3 and 12 of the tile to its
        /// right. Slots 10, 11, 14 and 15 are slots 5, 4, 1 and 0 of the tile in the next row.
        /// </summary>
        private int[] XYToIndices(int x, int y)
        {
            int indices_per_cell = 9;
            int width = (TesselationWidth + 1) * indices_per_cell;

            int i = y * width + x * indices_per_cell;

            int[] indices = new int[16] { i, i + 1, i + 2, i + 3, i + 4, i + indices_per_cell, i + indices_per_cell + 3, i + 5, i + 6, i + indices_per_cell + 8, i + width + indices_per_cell, i + width + 4, i + 8, i + 7, i + width + 1, i + width };
            return indices;
        }


        /// <summary>
        /// Instantiates the prefab with no parent and fills FocusCells before the instance's Start
        /// runs, which Tesselate relies on. This requires ViewBoard.Instance. If the prefab has no
        /// BoardScreen, the object is returned without querying the board or calling the filter.
        /// </summary>
        public static GameObject Create(GameObject prefab, BoardScreen.FilterCellsDelegate filterCells)
        {
            GameObject boardScreen = Object.Instantiate(prefab) as GameObject;

            // With no parent, this places the overlay at the world origin at unit scale.
            boardScreen.transform.localPosition = Vector3.zero;
            boardScreen.transform.localScale = Vector3.one;

            BoardScreen screen = boardScreen.GetComponent<BoardScreen>();

            // using the filtered cells, decide what cells we want to fade out
            if (screen != null)
            {
                IEnumerable<ViewCell> cells = ViewBoard.Instance.ActiveCells;
                IEnumerable<ModelCell> handles = ViewBoard.Instance.GetHandles(cells);
                // The filter is called once, on the model cells matching the board's active cells.
                IEnumerable<ModelCell> selection = filterCells(handles);

                screen.FocusCells = ViewBoard.Instance.FromHandles(selection);
            }

            return boardScreen;
        }

    }
}
