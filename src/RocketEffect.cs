/*
 * Flies a rocket's detached art toward an explosion cell at a fixed speed, then spawns a flame
 * detonation effect there and flings the listed fixtures' art outward as falling shards. Create
 * instantiates the prefab and fills in the fixture, targets and explosion data that Start relies
 * on. Start detaches the rocket art and drops the vertical targets' art into free fall with no
 * initial velocity. Update moves the rocket until it arrives; ExplodeTheRocket then runs once and
 * destroys the rocket art.
 */
using UnityEngine;
using System.Collections.Generic;
using Bejeweled.View;

public class RocketEffect : ViewEffect {
	public float RocketSpeed = 5f;
	public float FixtureForce = 1f;
	protected ViewCell ExplosionPositionCell;
	protected List<ViewPiece> ExplosionTargets;
	protected ViewFixture RocketFixture;
	protected Transform Rocket;
	protected Transform ExplosionPosition;
	protected List<ViewFixture> ExplosionFixtures;
	protected bool RocketIsFlying;
	
	public override void Start() {
		base.Start();
		RocketIsFlying = true;
		GameObject rocket = RocketFixture.DetachArt();
		Rocket = rocket.transform;
		ExplosionPosition = ExplosionPositionCell.transform;
		
		foreach (ViewPiece target in Targets) {
			GameObject gameObject = target.DetachArt();
			FreeFallEffect effect = gameObject.AddComponent<FreeFallEffect>();
			effect.InitialVelocity = Vector3.zero;
			effect.InitialAngularVelocity = Vector3.zero;
		}
	}
	
	void Update() {
		if (RocketIsFlying) {
			Vector3 delta = ExplosionPosition.position - Rocket.position;
			float distanceRemaining = delta.magnitude;
			Vector3 dir = delta.normalized;
			float nextStep = RocketSpeed * Time.deltaTime;
			// Snapping when this frame's step would reach or pass the target prevents overshoot.
			// For example, at speed 5 and 0.02 s per frame the step is 0.1, so a rocket within 0.1
			// lands and explodes this frame.
			if (nextStep >= distanceRemaining) {
				Rocket.position = ExplosionPosition.position;
				RocketIsFlying = false;
				ExplodeTheRocket();
			} else {
				Rocket.position += dir * nextStep;
			}
		}
	}

	void ExplodeTheRocket() {
		GameObject prefab = BoardProperties.Instance.FlameGemDetonationEffect.Prefab();
		GameObject flameDetonationEffect = Object.Instantiate(prefab);
		ViewEffect view = flameDetonationEffect.GetComponent<ViewEffect>();
		if (view != null) {
			if (view != null && Rocket != null) {
				view.transform.position = Rocket.position;
			}
			view.SetInstanceTargets(ExplosionTargets);
		}

		if (ExplosionFixtures != null)
		{
			float force = FixtureForce;
			float forceVariance = 0.1f;
			foreach (ViewFixture fixture in ExplosionFixtures) {
				if (fixture == null) {
					continue;
				}
				GameObject art = fixture.DetachArt();
				// At our current camera angle, this is the only way to make the art draw on top of the explosion and flames particles.
				// This results in player-created fixtures drawing above the detonation effect, though...
				if (art != null) {
					art.layer = Constants.Instance.DetonationsLayer;
					
					Vector3 normal = art.transform.position - Rocket.position;
					// A fixture almost on top of the rocket would get an unreliable direction, so
					// it is pushed straight up instead.
					if (normal.sqrMagnitude < 0.1f) {
						normal = Vector3.up;
					}
					float dist = normal.magnitude;
					normal.Normalize();
					// Force falls off with distance beyond one unit. For example, force 1 at
					// distance 4 gives a speed of 0.25, plus up to 0.1 of random jitter.
					Vector3 velocity = normal * force / Mathf.Max(1f, dist) + forceVariance * force * Random.insideUnitSphere;
					// z is forced to be zero or negative, so the pieces never move toward positive
					// z.
					velocity.z = -Mathf.Abs(velocity.z);
					Vector3 angularVelocity = new Vector3(0, 0, Random.Range(-force, force));
					FreeFallEffect fixtureEffect = art.AddComponent<FreeFallEffect>();
					fixtureEffect.InitialVelocity = velocity;
					fixtureEffect.InitialAngularVelocity = angularVelocity;
					art.gameObject.AddComponent<ShardsEffect>();
				}
			}
		}

		Object.Destroy(Rocket.gameObject);
	}

	public static GameObject Create(GameObject prefabTemplate, ViewFixture rocketFixture, ViewCell explosionPosition, List<ViewPiece> verticalTargets, List<ViewPiece> explosionTargets, List<ViewFixture> explosionFixtures) {
		GameObject result = Instantiate(prefabTemplate);
		if (result != null) {
			RocketEffect effect = result.GetComponent<RocketEffect>();
			if (effect != null) {
				effect.RocketFixture = rocketFixture;
				effect.SetInstanceTargets(verticalTargets);
				effect.ExplosionTargets = explosionTargets;
				effect.ExplosionPositionCell = explosionPosition;
				effect.ExplosionFixtures = explosionFixtures;
			}
		}
		return result;
	}
}
