/*
 * Draws a jittering, wavy lightning line from this object's position to Target, with a glow quad
 * at the far end. Start lays out LinkCount+1 evenly spaced base points and creates the line.
 * TransitionIn grows the drawn range toward the end while the glow grows, and Update displaces the
 * points every frame. KillMe runs TransitionOut, which trims the line from the start and then
 * destroys the object.
 */
using UnityEngine;
using System.Collections;
using Vectrosity;
using Bejeweled.View;

public class LightningEffectRay : MonoBehaviour {
	public float TransitionTime = 0.15f;
	public int LinkCount = 10;
	/// <summary>
	/// Not serialized, so it must be assigned by code before Start reads it.
	/// </summary>
	[System.NonSerialized]
	public Vector3 Target;
	public Material LineMaterial;
	public float GlowMaxSize = 1f;
	VectorLine Line;
	Vector3[] StaticPoints;
	Vector3[] DynamicPoints;
	Vector3 Endpoint;
	Vector3 LineDirection;
	Vector3 LinePerpendicular;
	[System.NonSerialized]
	public Color EffectColor;
	public Transform GlowQuad;
	float GlowSize;
	float WavePhase;
	int BeginVertexToDraw;
	int EndVertexToDraw;

	void Start () {
		DynamicPoints = new Vector3[LinkCount + 1];
		StaticPoints = new Vector3[LinkCount + 1];
		
		WavePhase = Random.Range(0f, Mathf.PI*2f);

		Vector3 start = transform.position + 0f * Vector3.back;
		Vector3 end = Target + 0f * Vector3.back;

		LineDirection = end - start;
		// Lines shorter than one unit fall back to straight up, so the perpendicular still has a
		// direction.
		LineDirection = (LineDirection.magnitude > 1f ? LineDirection.normalized : Vector3.up);
		LinePerpendicular = Vector3.Cross(LineDirection, Vector3.forward).normalized;
		
		for (int i = 0; i <= LinkCount; i++) {
			StaticPoints[i] = Vector3.Lerp(start, end, (float) i / LinkCount);
			DynamicPoints[i] = StaticPoints[i];
		}

		Line = new VectorLine(gameObject.name+"_line", DynamicPoints, LineMaterial, 10, LineType.Continuous, Joins.Weld);
		Line.layer = Constants.Instance.DetonationsLayer;
		Line.SetColor(EffectColor);
		SetRenderLayer renderLayer = Line.vectorObject.AddComponent<SetRenderLayer>();
		renderLayer.RenderLayer = RenderLayerTarget.BoardForeground;
		renderLayer.LayerOffset = 0;

		BeginVertexToDraw = 0;
		EndVertexToDraw = 0;

		GlowQuad.position = end + 0.2f * Vector3.back;
		GlowQuad.localScale = Vector3.zero;

		StartCoroutine("TransitionIn");
	}
	
	void Update () {
		float length = (StaticPoints[0] - StaticPoints[StaticPoints.Length - 1]).magnitude;

		for (int i = 0; i <= LinkCount; i++) {
			Vector3 point = StaticPoints[i];
			float distanceFromBase = (point - StaticPoints[0]).magnitude;
			// The sine envelope is 0 at both ends and 1 at the middle, so the endpoints stay
			// pinned while the middle swings and jitters most.
			float scale = Mathf.Sin(distanceFromBase / length * Mathf.PI);
			point += scale * 0.15f * length * LinePerpendicular * Mathf.Cos(WavePhase + distanceFromBase / 350f);
			point += 0.3f * scale * Random.insideUnitSphere;
			DynamicPoints[i] = point;
		}
		WavePhase -= 3f * Time.deltaTime;

		Line.points3 = DynamicPoints;
		Line.drawStart = BeginVertexToDraw;
		Line.drawEnd = EndVertexToDraw;
		Line.joins = Joins.Weld;
		Line.Draw3D();

		GlowQuad.localScale = Vector3.one * GlowSize * Random.Range(0.7f, 1.2f);
	}

	IEnumerator TransitionIn() {
		for (int i = 1; i <= LinkCount; i+=2) {
			EndVertexToDraw = i;
			GlowSize = Mathf.SmoothStep(0f, GlowMaxSize, (float) i / LinkCount);
			// With the defaults, each step waits 0.15 / 10 / 2 = 0.0075 s; i runs 1, 3, 5, 7, 9,
			// and then EndVertexToDraw snaps to LinkCount.
			yield return new WaitForSeconds(TransitionTime / LinkCount / 2f);
		}
		EndVertexToDraw = LinkCount;
		GlowSize = GlowMaxSize;
	}

	public void KillMe() {
		StartCoroutine("TransitionOut");
	}

	IEnumerator TransitionOut() {
		for (int i = 1; i <= LinkCount; i+=2) {
			BeginVertexToDraw = i;
			GlowSize = Mathf.SmoothStep(GlowMaxSize, 0f, (float) i / LinkCount);
			yield return new WaitForSeconds(TransitionTime / LinkCount / 2f);
		}
		// Destroying the object triggers OnDestroy, which releases the VectorLine.
		Object.Destroy(gameObject);
	}

	void OnDestroy() {
		VectorLine.Destroy(ref Line);
	}
}
