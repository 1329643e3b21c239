/*
 * Replaces this object's renderer with a procedural mesh that breaks a unit square into random
 * polygon shards and moves them outward. Start cuts the square four times with random lines, and
 * each cut splits every current polygon it crosses twice. It then gives each piece a velocity away
 * from the centre, swaps a SpriteRenderer for a MeshRenderer if no MeshFilter exists, and builds
 * the mesh. Update advances the positions, and Rebuild merges all pieces into one mesh.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class ShardsEffect : MonoBehaviour {
	private Mesh TheMesh;
	List<FlyingPolygon> ThePolys;

	public class Polygon {
		List<Vector3> vertices;

		/// <summary>
		/// This is the centroid of the vertices, or zero when there are none; Start uses it as the
		/// flight direction.
		/// </summary>
		public Vector3 AverageVertex { get; private set; }

		public Polygon(IEnumerable<Vector3> verts) {
			vertices = new List<Vector3>();
			vertices.AddRange(verts);
			AverageVertex = Vector3.zero;
			foreach (Vector3 v in vertices) {
				AverageVertex += v;
			}
			if (vertices.Count > 0) {
				AverageVertex /= vertices.Count;
			}
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			
			sb.Append("[Polygon");
			for (int i = 0; i < vertices.Count; i++) {
				sb.Append(string.Format(" P{0}={1}", i, vertices[i].ToString()));
			}
			
			return sb.ToString();
		}
			
		public List<Vector3> GetVertices() {
			return vertices;
		}

		public List<int> GetIndices() {
			List<int> indices = new List<int>();
			// Builds a fan from vertex 0, which triangulates convex polygons. For example, 4
			// vertices give (0,1,2) and (0,2,3), and fewer than 3 give no triangles.
			for (int i = 0; i < vertices.Count - 2; i++) {
				indices.Add(0);
				indices.Add(i+1);
				indices.Add(i+2);
			}
			return indices;
		}

		public List<Vector2> GetUvs() {
			List<Vector2> uvs = new List<Vector2>();
			foreach (Vector3 v in vertices) {
				// Maps the square's local span of -0.5..0.5 to UV 0..1, so each shard shows its
				// own part of the original texture.
				uvs.Add(new Vector2(v.x + 0.5f, v.y + 0.5f));
			}
			return uvs;
		}

		/// <summary>
		/// Returns true if a intersection was found.
		/// If true, intersection contains the intersection point, otherwise it's the zero vector.
		/// Precondition: each 4 input points are colinear.
		/// </summary>
		public bool IntersectLine(Vector3 LineAStart, Vector3 LineAEnd, Vector3 LineBStart, Vector3 LineBEnd, out Vector3 intersection) {
			intersection = Vector3.zero;

			float A1;
			float B1;
			float C1;
			ToABC(LineAStart, LineAEnd, out A1, out B1, out C1);
			
			float A2;
			float B2;
			float C2;
			ToABC(LineBStart, LineBEnd, out A2, out B2, out C2);
			
			// Equal cross products mean equal slopes, so parallel or identical lines have no
			// single crossing.
			if (A1 * B2 == A2 * B1) {
				return false;
			}
			
			// Solves A x + B y = C for both lines by Cramer's rule; z is copied from the first
			// line's start.
			Vector3 Output = new Vector3((C1*B2-B1*C2)/(A1*B2-B1*A2), (A1*C2-C1*A2)/(A1*B2-B1*A2), LineAStart.z);
			
			float LineALen = Vector3.Distance(LineAStart, LineAEnd);
			float Dist1 = Vector3.Distance(Output, LineAStart);
			float Dist2 = Vector3.Distance(Output, LineAEnd);
			
			// The point lies on a segment only if it is no farther than the segment length from
			// both ends; this limits the infinite-line solution to the actual segments.
			if (Dist1 > LineALen || Dist2 > LineALen) {
				return false;
			}
			
			float LineBLen = Vector3.Distance(LineBStart, LineBEnd);
			float Dist3 = Vector3.Distance(Output, LineBStart);
			float Dist4 = Vector3.Distance(Output, LineBEnd);
			
			if (Dist3 > LineBLen || Dist4 > LineBLen) {
				return false;
			}
			
			intersection = Output;
			return true;
		}

		public void ToABC(Vector3 P1, Vector3 P2, out float A, out float B, out float C) {
			Vector3 v = (P2 - P1);
			float Xdiff = v.x;
			float Ydiff = v.y;
			// A vertical segment is stored as x = P1.x, since its slope would divide by zero.
			if (Xdiff == 0) {
				A = 1;
				B = 0;
				C = P1.x;
			} else {
				float Slope = Ydiff / Xdiff;
				A = -Slope;
				B = 1;
				C = -Slope * P1.x + P1.y;
			}
		}

		/// <summary>
		/// returns this divided into two new polygons along line
		/// </summary>
		public List<Polygon> Split(Vector3 LineStart, Vector3 LineEnd) {
			// Repeating the first vertex closes the ring, so edge i runs from copyVerts[i] to
			// copyVerts[i+1], including the closing edge.
			List<Vector3> copyVerts = new List<Vector3>(vertices);
			copyVerts.Add(vertices[0]);

			bool hasFirstIntersection = false;
			bool hasSecondIntersection = false;

			int firstIntersectionStart = 0;
			int firstIntersectionEnd = 0;
			int secondIntersectionStart = 0;
			int secondIntersectionEnd = 0;

			Vector3 firstIntersectionPoint = Vector3.zero;
			Vector3 secondIntersectionPoint = Vector3.zero;
			for (int i = 0; i < copyVerts.Count - 1; i++) {
				Vector3 intersection;
				if (IntersectLine(LineStart, LineEnd, copyVerts[i], copyVerts[i+1], out intersection)) {
					if (hasFirstIntersection) {
						hasSecondIntersection = true;
						secondIntersectionStart = i;
						secondIntersectionEnd = i+1;
						secondIntersectionPoint = intersection;
						break;
					}
					hasFirstIntersection = true;
					firstIntersectionStart = i;
					firstIntersectionEnd = i+1;
					firstIntersectionPoint = intersection;
				}
			}

			// With fewer than two crossings the polygon stays whole and is returned in a
			// one-element list.
			if (!hasSecondIntersection) {
				return new List<Polygon>() { this };
			}

			// vs1 takes the vertices up to the first cut, then those from the second cut to the
			// end; vs2 takes the vertices between the cuts. For example, a square 0..3 cut across
			// edges 0-1 at P and 2-3 at Q gives vs1 = 0,P,Q,3 and vs2 = P,1,2,Q.
			List<Vector3> vs1 = new List<Vector3>();
			List<Vector3> vs2 = new List<Vector3>();

			for (int i = 0; i < copyVerts.Count - 1; i++) {
				vs1.Add(copyVerts[i]);
				if (i == firstIntersectionStart) {
					vs1.Add(firstIntersectionPoint);
					break;
				}
			}

			vs2.Add(firstIntersectionPoint);
			for (int i = firstIntersectionEnd; i < copyVerts.Count - 1; i++) {
				vs2.Add(copyVerts[i]);
				if (i == secondIntersectionStart) {
					vs2.Add(secondIntersectionPoint);
					break;
				}
			}

			vs1.Add(secondIntersectionPoint);
			for (int i = secondIntersectionEnd; i < copyVerts.Count - 1; i++) {
				vs1.Add(copyVerts[i]);
			}

			return new List<Polygon>() { new Polygon(vs1), new Polygon(vs2) };
		}
	}

	public class FlyingPolygon {
		public Vector3 Position;
		public Vector3 Velocity;
		public Polygon ThePolygon;

	}

	void Start () {
		TheMesh = new Mesh();
		Vector3[] verts = new Vector3[] {
			new Vector3(-1, 1, 0) * 0.5f,
			new Vector3(1, 1, 0) * 0.5f,
			new Vector3(1, -1, 0) * 0.5f,
			new Vector3(-1, -1, 0) * 0.5f
		};

		List<Polygon> origPolys = new List<Polygon>() { new Polygon(verts) };
		List<Polygon> newPolys = new List<Polygon>();
		for (int i = 0; i < 4; i++) {
			newPolys.Clear();
			// Each cut runs from a random point on the unit circle to within 0.4 of the opposite
			// point, so it passes near the centre and crosses the half-unit square.
			Vector2 screenPos = Random.insideUnitCircle.normalized;
			Vector2 screenPos2 = -screenPos + 0.4f * Random.insideUnitCircle.normalized;
			Vector3 start = new Vector3(screenPos.x, screenPos.y, 0);
			Vector3 end = new Vector3(screenPos2.x, screenPos2.y, 0);
			foreach (Polygon p1 in origPolys) {
				newPolys.AddRange(p1.Split(start, end));
			}
			origPolys.Clear();
			origPolys.AddRange(newPolys);
		}

		ThePolys = new List<FlyingPolygon>();
		foreach (Polygon p in origPolys) {
			FlyingPolygon fp = new FlyingPolygon();
			fp.ThePolygon = p;
			fp.Position = Vector3.zero;
			// Pieces move away from the centre at 2 to 8 units per second, plus a random offset of
			// up to one unit per second.
			fp.Velocity = p.AverageVertex.normalized * Random.Range(2f, 8f) + (Vector3) Random.insideUnitSphere;
			ThePolys.Add(fp);
		}

		MeshFilter filter = gameObject.GetComponent<MeshFilter>();
		if (filter == null) {
			SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
			if (spriteRenderer != null) {
				Material m = spriteRenderer.material;
				// The sprite renderer is removed at once rather than at frame end, so the
				// MeshRenderer can be added in the same call.
				DestroyImmediate(spriteRenderer);
				MeshRenderer meshRenderer = gameObject.AddComponent<MeshRenderer>();
				meshRenderer.material = m;
			}
			filter = gameObject.AddComponent<MeshFilter>();
		}
		filter.mesh = TheMesh;
		Rebuild();
	}
	
	void Update () {
		foreach (FlyingPolygon p in ThePolys) {
			p.Position += p.Velocity * Time.deltaTime;
			Rebuild();
		}
	}

	void Rebuild() {
		List<Vector3> globalVerts = new List<Vector3>();
		List<int> globalIndices = new List<int>();
		List<Vector2> globalUvs = new List<Vector2>();
		// The running vertex offset makes each polygon's local indices point at its own vertices
		// in the combined arrays.
		int index = 0;
		foreach (FlyingPolygon p in ThePolys) {
			List<Vector3> localVerts = p.ThePolygon.GetVertices();
			foreach (Vector3 v in localVerts) {
				globalVerts.Add(v + p.Position);
			}
			foreach (int i in p.ThePolygon.GetIndices()) {
				globalIndices.Add(index + i);
			}
			globalUvs.AddRange(p.ThePolygon.GetUvs());
			index += localVerts.Count;
		}
		// Vertices are assigned before triangles, so the new indices never refer past the mesh's
		// vertex count.
		TheMesh.vertices = globalVerts.ToArray();
		TheMesh.uv = globalUvs.ToArray();
		TheMesh.triangles = globalIndices.ToArray();
	}

}
