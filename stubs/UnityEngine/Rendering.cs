// Stand-in for Unity's renderers and what they draw with (UnityEngine): Renderer, SpriteRenderer,
// MeshRenderer, MeshFilter, Material, Mesh, TextMesh, Font, Light, Gradient and Gizmos. They keep the
// values they are given; nothing is drawn. A renderer whose material (art) is missing gets a blank
// placeholder material.
using System;

namespace UnityEngine
{
    public class Material : Object
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private int m_RenderQueue = 2000;

        // A blank material with the default shader's values.
        internal Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            m_Color = source.m_Color;
            m_RenderQueue = source.m_RenderQueue;
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public int renderQueue
        {
            get { return m_RenderQueue; }
            set { m_RenderQueue = value; }
        }
    }

    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private string m_SortingLayerName = "Default";
        [SerializeField] private int m_SortingOrder;
        [SerializeField] private Material m_SharedMaterial;
        private bool m_Instanced;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public string sortingLayerName
        {
            get { return m_SortingLayerName; }
            set { m_SortingLayerName = value; }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }

        public Material sharedMaterial
        {
            get
            {
                // With no material assigned the getter makes and keeps a blank one, so it never
                // returns null here, while Unity's sharedMaterial is null for a renderer without a
                // material.
                if (m_SharedMaterial == null)
                {
                    m_SharedMaterial = new Material();
                    m_SharedMaterial.name = "Default-Material";
                }
                return m_SharedMaterial;
            }
            set
            {
                m_SharedMaterial = value;
                m_Instanced = false;
            }
        }

        // The renderer's own copy of its shared material, made on first use, as in Unity.
        public Material material
        {
            get
            {
                Material shared = sharedMaterial;
                if (!m_Instanced && shared != null)
                {
                    m_SharedMaterial = new Material(shared);
                    m_SharedMaterial.name = shared.name + " (Instance)";
                    m_Instanced = true;
                }
                return m_SharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                m_Instanced = true;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite m_Sprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        [SerializeField] private Mesh m_Mesh;

        public Mesh sharedMesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }

        /// <summary>
        /// Returns the same mesh as sharedMesh, whereas Unity's mesh getter gives the filter its
        /// own copy of a shared mesh on first access, so edits made through it here reach every
        /// filter holding that mesh.
        /// </summary>
        public Mesh mesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }
    }

    // Arrays are copied in and out, as Unity's mesh does.
    public class Mesh : Object
    {
        [SerializeField] private Vector3[] m_Vertices = new Vector3[0];
        [SerializeField] private int[] m_Triangles = new int[0];
        [SerializeField] private Vector2[] m_Uv = new Vector2[0];
        [SerializeField] private Color[] m_Colors = new Color[0];

        public Vector3[] vertices
        {
            get { return (Vector3[])m_Vertices.Clone(); }
            set { m_Vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
        }

        public int[] triangles
        {
            get { return (int[])m_Triangles.Clone(); }
            // Indices are stored without being checked against the vertex count, where Unity
            // rejects triangles that reference vertices out of range.
            set { m_Triangles = value != null ? (int[])value.Clone() : new int[0]; }
        }

        public Vector2[] uv
        {
            get { return (Vector2[])m_Uv.Clone(); }
            set { m_Uv = value != null ? (Vector2[])value.Clone() : new Vector2[0]; }
        }

        public Color[] colors
        {
            get { return (Color[])m_Colors.Clone(); }
            set { m_Colors = value != null ? (Color[])value.Clone() : new Color[0]; }
        }
    }

    public class TextMesh : Component
    {
        [SerializeField] private string m_Text;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }

    public class Font : Object
    {
    }

    public class Light : Behaviour
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private float m_Intensity = 1f;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public float intensity
        {
            get { return m_Intensity; }
            set { m_Intensity = value; }
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time)
        {
            this.alpha = alpha;
            this.time = time;
        }
    }

    // Colour and alpha keys blended linearly, as Unity's default gradient mode does.
    [Serializable]
    public class Gradient
    {
        [SerializeField] private GradientColorKey[] m_ColorKeys =
            { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        [SerializeField] private GradientAlphaKey[] m_AlphaKeys =
            { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            m_ColorKeys = (GradientColorKey[])colorKeys.Clone();
            m_AlphaKeys = (GradientAlphaKey[])alphaKeys.Clone();
            Array.Sort(m_ColorKeys, (a, b) => a.time.CompareTo(b.time));
            Array.Sort(m_AlphaKeys, (a, b) => a.time.CompareTo(b.time));
        }

        public Color Evaluate(float time)
        {
            Color color = m_ColorKeys[m_ColorKeys.Length - 1].color;
            for (int i = 0; i < m_ColorKeys.Length; i++)
            {
                if (time <= m_ColorKeys[i].time)
                {
                    color = i == 0 ? m_ColorKeys[0].color
                        : Color.Lerp(m_ColorKeys[i - 1].color, m_ColorKeys[i].color,
                            Fraction(time, m_ColorKeys[i - 1].time, m_ColorKeys[i].time));
                    break;
                }
            }

            float alpha = m_AlphaKeys[m_AlphaKeys.Length - 1].alpha;
            for (int i = 0; i < m_AlphaKeys.Length; i++)
            {
                if (time <= m_AlphaKeys[i].time)
                {
                    alpha = i == 0 ? m_AlphaKeys[0].alpha
                        : Mathf.Lerp(m_AlphaKeys[i - 1].alpha, m_AlphaKeys[i].alpha,
                            Fraction(time, m_AlphaKeys[i - 1].time, m_AlphaKeys[i].time));
                    break;
                }
            }
            color.a = alpha;
            return color;
        }

        private static float Fraction(float time, float from, float to)
        {
            return to > from ? (time - from) / (to - from) : 1f;
        }
    }

    // Editor drawing aids: OnDrawGizmos is an editor message, and nothing is drawn here.
    public static class Gizmos
    {
        public static void DrawIcon(Vector3 center, string name)
        {
        }
    }
}
