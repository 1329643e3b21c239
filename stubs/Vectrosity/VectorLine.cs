// Stand-in for the Vectrosity line-drawing asset's VectorLine: a line through points, kept with its
// material, width, colour, layer and the part of it drawn (nothing is rendered); its object is named
// after it.
using UnityEngine;

namespace Vectrosity
{
	public class VectorLine
	{
		public Vector3[] points3;
		public Material material;
		public float lineWidth;
		public LineType lineType;
		public Joins joins;
		public Color color = Color.white;
		public int drawStart, drawEnd;
		public GameObject vectorObject { get; private set; }

		public VectorLine(string name, Vector3[] points, Material material, float width, LineType lineType, Joins joins)
		{
			points3 = points;
			this.material = material;
			lineWidth = width;
			this.lineType = lineType;
			this.joins = joins;
			drawEnd = points.Length - 1;
			vectorObject = new GameObject(name);
			vectorObject.AddComponent<MeshRenderer>();
		}

		public int layer
		{
			get { return vectorObject.layer; }
			set { vectorObject.layer = value; }
		}

		public void SetColor(Color color)
		{
			this.color = color;
		}

		public void Draw3D()
		{
		}

		public static void Destroy(ref VectorLine line)
		{
			if (line != null)
			{
				Object.Destroy(line.vectorObject);
				line = null;
			}
		}
	}
}
