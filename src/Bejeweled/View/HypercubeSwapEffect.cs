/*
 * Runs a timed glow-and-lightning burst for a special-piece swap. Start adds the instigator to
 * Targets, lifts every target and the initiator onto the detonations layer, shakes and darkens the
 * camera, and starts TransitionIn. That coroutine grows the glow in four steps, spawns one ray per
 * target, fires the visual event and chains TransitionOut, which fades the rays and shrinks the
 * glow. OnDestroy destroys the rays and ends the dark.
 */
namespace Bejeweled.View
{
	using UnityEngine;
	using System.Collections;
	using System.Collections.Generic;
	using Bejeweled.Events;

	public class HypercubeSwapEffect : SwapDetonationEffect
	{
		public GameObject RayTemplate;
		public Transform GlowQuad;

		private List<GameObject> Rays;
		private float GlowSize;

		public float GlowMaxSize = 200;
		public float TransitionDuration = 0.25f;
		public float CameraShakeAmount = 0.25f;



	public override void Start()
	{
		base.Start();

		Rays = new List<GameObject>();
		GlowQuad.localScale = Vector3.zero;

		StartCoroutine(TransitionIn());

		//if the instigator matches a single color, we want to use that color for our effect.
		if (Instigator.MatchDescriptors.Length == 1)
			EffectColor = BoardProperties.Instance.ColorFromDescriptor(Instigator.MatchDescriptors[0]);

		// Added before CreateRays runs, which happens only after the four growth steps, so the
		// instigator also gets a ray.
		Targets.Add(Instigator);

		CameraController.Instance.ShakeForSeconds(CameraShakeAmount, EffectDuration);

		//Raise all to detonations layer
		for (int i = 0; i < Targets.Count; i++)
		{
			if (Targets[i] != null)
				SetLayerRecursive(Targets[i].transform, Constants.Instance.DetonationsLayer);
		}

		if (Initiator != null)
		{
			SetLayerRecursive(Initiator.transform, Constants.Instance.DetonationsLayer);
		}
		
		CameraController.BeginDark();
	}

	private void Update()
	{
		// The glow flickers: with GlowSize 100 the scale jumps between 70 and 120 each frame.
		GlowQuad.localScale =  Vector3.one * GlowSize * Random.Range(0.7f, 1.2f);
	}

	private IEnumerator TransitionIn()
	{
		for (int i = 1; i <= 4; i++)
		{
			// SmoothStep at 1/4, 2/4, 3/4 and 1 gives 31.25, 100, 168.75 and 200 of a 200 maximum.
			GlowSize = Mathf.SmoothStep(0, GlowMaxSize, (float)i / 4f);
			// Waits shrink as D, D/2, D/3, D/4; with 0.25 this is about 0.52 seconds of growth.
			yield return new WaitForSeconds(TransitionDuration / (float)i);
		}

		CreateRays();
		VisualEventTrigger.Trigger();

		StartCoroutine(TransitionOut());
	}

	private IEnumerator TransitionOut()
	{
		yield return new WaitForSeconds(EffectDuration - (2f*TransitionDuration));

		KillRays();

		for (int i = 4; i > 0; i--)
		{
			GlowSize = Mathf.SmoothStep(0, GlowMaxSize, (float)i / 4f);
			yield return new WaitForSeconds(TransitionDuration / (float)i);
		}
	}

	private void CreateRays()
	{
		for (int i = 0; i < Targets.Count; i++)
		{
			if (Targets[i] != null)
				CreateRay(Targets[i]);
		}

		for (int i = 0; i < IndestructibleTargets.Count; i++)
		{
			if (IndestructibleTargets[i] != null)
				CreateRay(IndestructibleTargets[i]);
		}

		for (int i = 0; EffectTargets != null && i < EffectTargets.Count; i++)
		{
			if (EffectTargets[i] != null)
				CreateRay(EffectTargets[i]);
		}
	}

	//Create a lighting ray behind the swap target (from = where we are, to = swap target)
	private void CreateRay(ViewPiece to)
	{
		//Create lightning gameObject
		Vector3 fromPos = to.transform.position;
		GameObject newRayGO = GameObject.Instantiate(RayTemplate);

		LightningEffectRay ray = newRayGO.GetComponent<LightningEffectRay>();
		if (ray != null)
		{
			ray.Target = fromPos;
			ray.EffectColor = this.EffectColor;
			ray.GlowMaxSize = this.GlowMaxSize;
		}

		newRayGO.name = "ray";
		newRayGO.transform.parent = this.transform;
		newRayGO.transform.localPosition = Vector3.zero;
		newRayGO.transform.localScale = Vector3.one;
		Rays.Add(newRayGO);
	}

	//Send a message to fade them away
	private void KillRays()
	{
		// Walks every child, not the Rays list; children with no KillMe receiver are ignored.
		foreach (Transform ray in transform)
		{
			if (ray != null)
				ray.gameObject.SendMessage("KillMe", SendMessageOptions.DontRequireReceiver);
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		foreach (GameObject ray in Rays)
		{
			Destroy(ray);
		}
		CameraController.EndDark();
	}
}
}
