/*
 * Turns the targeted board pieces into free-falling art that is frosted and then flung away from
 * this effect's position. Start tints the particle systems to the initiator's colour, can darken
 * the camera for LockBoardDuration, and starts two coroutines. ExplosionDelayCoroutine detaches
 * each target's art and gives it a highlight, a frost overlay scheduled by distance, and a
 * disabled FreeFallEffect stored in the shared FreeFallers list; InitiatorDelayCoroutine does the
 * same for the initiator. Once GemExplosionDelay has passed, ExplosionDelayExpired enables every
 * stored faller together, and OnDestroy destroys whatever art the list still holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static Bejeweled.App;
using Bejeweled.View;
using Bejeweled.UI;

/// <summary>
/// Animates & destroys the gems in the explosion, this converts the game pieces into pieces that can fall.
/// </summary>
public class FrostExplosionEffect : ViewEffect
{
	private const float GemBaseArtScale = 0.345f; // Derived from baseSprite.localScale for board pieces

	#region Serialized

	// Explosion force for frosting
	[SerializeField()]
	private float explosionRotationSpeed = 150.0f;
	[SerializeField()]
	private float force = 10.0f;
	[SerializeField()]
	private float randomPercent = 0.1f;
	[SerializeField()]
	private float CameraKick = 0.25f;

	// Frost Effect
	[SerializeField()]
	private GameObject frostEffectPrefab;

	[SerializeField()]
	private float proximityForceMod = .65f;
	/// <summary>
	/// Counted from the start of conversion, so the time spent converting pieces is part of this
	/// delay, not added to it.
	/// </summary>
	[SerializeField()]
	private float GemExplosionDelay = 0.0f;

	// Other effects
	[SerializeField()]
	private float HighlightTime = 0.5f;
	[SerializeField()]
	private float HighlightEaseInTime = 0.1f;
	[SerializeField()]
	private float HighlightEaseOutTime = 0.1f;
	[SerializeField()]
	private float HighlightFinalAlpha = 1.0f;
	[SerializeField()] 
	private GameObject Highlight;

	[SerializeField()]
	private ParticleSystem[] EffectsToColorize;
	[SerializeField()]
	private Descriptor[] ColorDescriptors;

	#region Initiator

	[SerializeField()]
	private bool PreserveInitiatorEffects = false;
	[SerializeField()]
	private Descriptor PieceColor;

	[SerializeField()]
	private bool DarkenCamera = false;

	/// <summary>
	/// When this is zero, the initiator's faller stays disabled until ExplosionDelayExpired enables
	/// it with the rest.
	/// </summary>
	[SerializeField()]
	private float InitiatorDelay = 0.0f;

	#endregion

	#endregion

	#region Runtime

	/// <summary>
	/// Filled by both coroutines and read by ExplosionDelayExpired and OnDestroy.
	/// </summary>
	List<FreeFallEffect> FreeFallers;
	GameObject frostEffect;

	#endregion

	public override void Start()
	{
		base.Start();

		if (DarkenCamera)
		{
			CameraController.BeginDark();
			StartCoroutine(CameraDarkenCoroutine(LockBoardDuration));
		}

		// Colorize
		ColorizeEffects();

		// Must start before InitiatorDelayCoroutine, because StartCoroutine runs this up to its
		// first yield, which creates FreeFallers before the initiator routine adds to it.
		StartCoroutine(ExplosionDelayCoroutine());

		if (Initiator != null)
		{
			StartCoroutine(InitiatorDelayCoroutine());
		}
	}
	protected void ColorizeEffects()
	{
		if (ColorDescriptors != null)
		{
			for (int cc = 0; cc < ColorDescriptors.Length; ++cc)
			{
				Descriptor desc = ColorDescriptors[cc];

				// The last descriptor whose name matches wins; if none match, PieceColor keeps its
				// serialized value.
				if (Initiator != null && Initiator.MatchDescriptors[0].FriendlyName != null && Initiator.MatchDescriptors[0].FriendlyName == desc.FriendlyName)
				{
					PieceColor = desc;
				}
			}

			BoardProperties board = BoardProperties.Instance;
			Color color = board.ColorFromDescriptor(PieceColor);

			if (EffectsToColorize != null)
			{
				for (int cc = 0; cc < EffectsToColorize.Length; ++cc)
				{
					ParticleSystem explosion = EffectsToColorize[cc];
					explosion.startColor = color;
				}
			}
		}
	}
	private IEnumerator CameraDarkenCoroutine(float secondsToDarken)
	{
		yield return new WaitForSeconds(secondsToDarken);

		if (DarkenCamera)
		{
			CameraController.EndDark();
		}
	}
	private IEnumerator HighlightCell(Vector3 location, float secondsToHighlight)
	{
		// Fades in over HighlightEaseInTime, holds, then fades out and returns to the pool; with
		// HighlightTime 0.5 and ease-out 0.1, release comes about 0.7s after the start.
		var celldupe = ObjectPoolManager.instance.GetObjectFromPool(Highlight, location, Quaternion.identity, true);
		UITween tween = celldupe.GetComponent<UITween>();
		tween.time = HighlightEaseInTime;
		tween.tweenType = UITween.TweenType.Alpha;
		tween.stop = HighlightFinalAlpha;
		tween.Restart();

		yield return new WaitForSeconds(secondsToHighlight);

		// A destroyed Unity object tests false, so the fade-out is skipped if the highlight was
		// destroyed during the wait.
		if (tween != null && celldupe)
		{
			tween.tweenType = UITween.TweenType.Alpha;
			tween.time = HighlightEaseOutTime;
			tween.stop = 0.0f;
			tween.Restart();

			yield return new WaitForSeconds(0.1f + HighlightEaseOutTime);
		}

		if (tween != null) tween.RemoveTween();

		if (celldupe)
		{
			ObjectPoolManager.instance.ReleaseObjectToPool(Highlight, celldupe, true);
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		if (FreeFallers != null)
		{
			for (int cc = 0; cc < FreeFallers.Count; ++cc)
			{
				FreeFallEffect effect = FreeFallers[cc];
				// Each faller sits on detached art, which would otherwise outlive the effect.
				if (effect != null && effect.gameObject != null)
				{
					Destroy(effect.gameObject);
				}
			}
		}
	}

	IEnumerator ExplosionDelayCoroutine()
	{
		float startTime = Time.realtimeSinceStartup;

		FreeFallers = new List<FreeFallEffect>();

		float sliceTime = startTime;

		int audioThrottle = 0;

		// Convert explosion pieces to fall pieces
		for (int cc = 0; cc < Targets.Count; ++cc)
		{
			ViewPiece piece = Targets[cc];

			if (piece != null)
			{
				GameObject art = piece.DetachArt();

				if (art != null)
				{
					if (Highlight != null)
					{
						art.layer = Constants.Instance.DetonationsLayer;

						StartCoroutine(HighlightCell(piece.gameObject.transform.position, HighlightTime));
					}

					if (DarkenCamera)
					{
						art.layer = Constants.Instance.DetonationsLayer;
					}

					// Calculate a move-away-from-detonator force+velocity
					Vector3 fromDetonator = art.transform.position - transform.position;

					// Art within about 0.32 units of the detonator would give a near-zero
					// direction, so it is pushed straight up instead.
					if (fromDetonator.sqrMagnitude < 0.1f)
					{
						fromDetonator = Vector3.up;
					}

					float distance = fromDetonator.magnitude;

					// Farther gems freeze later; at distance 2 the delay is 0.3 + 0.2 * 2 = 0.7s.
					float freezeDelay = CalculateFreezeDelayByDistance(distance);

					StartCoroutine(FrostPieceRoutine(art.transform, freezeDelay));

					fromDetonator.Normalize();

					// Force falls off with distance but is never amplified inside one unit; with
					// force 10, distance 4 and mod 0.65 the push is 10 / 4 * 0.65 = 1.625.
					Vector3 proximityForce = (fromDetonator * force) / Mathf.Max(1f, distance) * proximityForceMod;

					Vector3 velocity = proximityForce + (randomPercent * force * UnityEngine.Random.insideUnitSphere);

					// Z is forced to zero or below, so no piece moves toward positive z.
					velocity.z = -Mathf.Abs(velocity.z);

					Vector3 angularVelocity = new Vector3(.3f, 0, 0);

					// Post-increment lets the first eight converted pieces play the flyby sound.
					if (audioThrottle++ < 8) // cap this at 8 gems per explosion
					{
						SoundManager.PlaySoundEvent(AudioEventList.PLAY_GEM_DESTROY_FLYBY, art);
					}

					FreeFallEffect freeFall = art.AddComponent<FreeFallEffect>();
					freeFall.EnableCollider(false);
					// Pieces left of the detonator spin one way, the rest the other way.
					freeFall.SetSpin(art.transform.localPosition.x < transform.localPosition.x ? explosionRotationSpeed : -explosionRotationSpeed);
					freeFall.InitialVelocity = velocity;
					freeFall.InitialAngularVelocity = angularVelocity;
					// Left disabled so the art holds still until ExplosionDelayExpired releases
					// all pieces together.
					freeFall.enabled = false;

					FreeFallers.Add(freeFall);
				}
			}

			// Yields once more than 25ms has been spent in this frame, then resets the budget.
			if (Time.realtimeSinceStartup - sliceTime > 0.025f)
			{
				// Spread out the converted pieces over the frames we have
				// so we don't allocate+move them all at once and get a 
				// hitch.
				yield return null;
				sliceTime = Time.realtimeSinceStartup;
			}
		}

		float elapsedTime = Time.realtimeSinceStartup - startTime;
		// If conversion took 0.1s and GemExplosionDelay is 0.5, only 0.4s more is waited; an
		// overrun clamps to zero.
		float remainingDelay = GemExplosionDelay - elapsedTime;
		remainingDelay = Mathf.Max(remainingDelay, 0.0f);

		yield return new WaitForSeconds(remainingDelay);

		ExplosionDelayExpired();
	}

	private float CalculateFreezeDelayByDistance(float distance, bool random = false)
	{
		if (random)
		{
			float minTiming = 0.5f;
			float maxTiming = 0.9f;

			return UnityEngine.Random.Range(minTiming, maxTiming);
		}

		// The initiator passes distance 0, so it always freezes after 0.3s.
		float BaseDelay = 0.3f;
		float delayPerWeight = 0.2f;

		return BaseDelay + delayPerWeight*distance;
	}

	private IEnumerator FrostPieceRoutine(Transform parentTransform, float delay)
	{
		yield return new WaitForSeconds(delay);

		CreateFrostEffect(parentTransform);
	}

	public void CreateFrostEffect(Transform parentTransform)
	{
		if (frostEffectPrefab != null)
		{
			// Only the most recent overlay is kept in frostEffect; earlier ones stay on their
			// pieces.
			frostEffect = Instantiate(frostEffectPrefab);

			frostEffect.transform.SetParent(parentTransform, true);

			// Kept as a child of the art at its origin, so it follows the falling piece and is
			// destroyed with it.
			frostEffect.transform.localPosition = Vector3.zero;
		}
	}

	IEnumerator InitiatorDelayCoroutine()
	{
		GameObject art = PreserveInitiatorEffects ?
			Initiator.DetachArt() : Initiator.DetachArtAndKillEffects();

		if (art != null)
		{
			if (Highlight != null)
			{
				StartCoroutine(HighlightCell(art.gameObject.transform.position, HighlightTime));
			}

			if (DarkenCamera)
			{
				art.layer = Constants.Instance.DetonationsLayer;
			}

			// Calculate a move-away-from-detonator force+velocity
			Vector3 fromDetonator = Vector3.back;

			Vector3 velocity = (fromDetonator * force) + (randomPercent * force * UnityEngine.Random.insideUnitSphere);

			velocity.z = -Mathf.Abs(velocity.z);

			Vector3 angularVelocity = new Vector3(0, 0, 0);

			// Delay warp out in case of source detection effect
			yield return new WaitForSeconds(InitiatorDelay);

			FreeFallEffect freeFall = art.AddComponent<FreeFallEffect>();
			freeFall.EnableCollider(false);
			freeFall.InitialVelocity = velocity;
			freeFall.InitialAngularVelocity = angularVelocity;
			// A nonzero delay lets the initiator fly at once; with zero it waits for
			// ExplosionDelayExpired.
			freeFall.enabled = (InitiatorDelay != 0);

			FreeFallers.Add(freeFall);

			BombPiece bomb = Initiator as BombPiece;

			if (bomb != null)
			{
				// Only bomb initiators receive a frost overlay.
				StartCoroutine(FrostPieceRoutine(art.transform, CalculateFreezeDelayByDistance(0)));

				bomb.HideLabel();
			}
		}
	}
	protected void ExplosionDelayExpired()
	{
		VisualEventTrigger.Trigger();

		if (FreeFallers != null)
		{
			for (int cc = 0; cc < FreeFallers.Count; ++cc)
			{
				FreeFallEffect freeFall = FreeFallers[cc];

				if (freeFall != null)
				{
					freeFall.enabled = true;
					freeFall.EnableCollider(false);

					// Undoes the DetonationsLayer assignment given during conversion.
					freeFall.gameObject.layer = Constants.Instance.DefaultLayer;

					// Plays once per faller, with no cap like the flyby sound's.
					SoundManager.PlaySoundEvent(AudioEventList.PLAY_FROSTBLOOM_SHARDS, null);
				}
			}

			// The kick runs once per explosion, after all fallers are released.
			CameraController.Instance.Kick(CameraKick);
		}
	}
}
