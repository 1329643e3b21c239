/*
 * Flings the art of each target piece, the initiator and the instigator away when a swap
 * detonation starts, holds it on the detonations layer until a delay passes, and then releases it
 * to fall. Start tints the listed particle systems to the initiator's first match descriptor,
 * starts the delay timer and detaches the art, giving each piece a disabled FreeFallEffect. When
 * the delay expires the fallers are enabled together and the camera is kicked. The list is then
 * cleared, so OnDestroy removes fallers only if the effect dies before that point.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Bejeweled.View;
using static Bejeweled.App;

/// <summary>
/// Used to create a "flash bang" when a bomb explodes via a swap.
/// This detaches the art of the initiator and instigator, and blows up all the pieces it "touched"
/// </summary>
public class SwapExplosionEffect : SwapDetonationEffect
{
	/// <summary>
	/// Fallers prepared by DetachArts that are still waiting for the delay; null once
	/// ExplosionDelayExpired has released them.
	/// </summary>
	private List<FreeFallEffect> FreeFallers;

	public GameObject Highlight;

	public ParticleSystem[] EffectsToColorize;
	public Descriptor[] ColorDescriptors;

	public bool PreserveInitiatorEffects = false;
	public bool PreserveInstigatorEffects = false;
	public float force = 10f;
	public float randomPercent = 0.1f;
	public float GemExplosionDelay = 0.4f;
	public float CameraKick = 0.25f;

	public float HighlightTime = 0.7f;
	public float HighlightEaseInTime = 0.1f;
	public float HighlightEaseOutTime = 0.1f;
	public float HighlightFinalAlpha = 1f;

	Descriptor PieceColor;

	public override void Start()
	{
		base.Start();
		ColorizeEffects();
		StartCoroutine(ExplosionDelayCoroutine());
		DetachArts();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		if (FreeFallers != null)
		{
			foreach (FreeFallEffect ffe in FreeFallers)
			{
				if (ffe != null && ffe.gameObject != null)
				{
					Destroy(ffe.gameObject);
				}
			}
		}
	}

	protected void ColorizeEffects()
	{
		if (ColorDescriptors != null)
		{
			foreach (Descriptor c in ColorDescriptors)
			{
				// If several descriptors share the friendly name the last one wins; if none
				// matches, PieceColor keeps its earlier value.
				if (Initiator.MatchDescriptors[0].FriendlyName == c.FriendlyName)
				{
					PieceColor = c;
				}
			}
			BoardProperties board = BoardProperties.Instance;
			Color colorFromDescriptor = board.ColorFromDescriptor(PieceColor);
			if (EffectsToColorize != null)
			{
				foreach (ParticleSystem p in EffectsToColorize)
				{
					p.startColor = colorFromDescriptor;
				}
			}
		}
	}

	IEnumerator ExplosionDelayCoroutine()
	{
		yield return new WaitForSeconds(GemExplosionDelay);
		ExplosionDelayExpired();
	}

	IEnumerator HighlightCell(Vector3 location, float secondsToHighlight)
	{
		GameObject celldupe = ObjectPoolManager.instance.GetObjectFromPool(
				Highlight,
				location,
				Quaternion.identity,
				true
			);

		Bejeweled.UI.UITween tween = celldupe.GetComponent<Bejeweled.UI.UITween>();

		tween.time = HighlightEaseInTime;
		tween.tweenType = Bejeweled.UI.UITween.TweenType.Alpha;
		tween.stop = HighlightFinalAlpha;
		tween.Restart();

		// The hold is counted from the start of the ease-in, so with the defaults the highlight
		// reaches full alpha after 0.1 s and starts fading at 0.7 s.
		yield return new WaitForSeconds(secondsToHighlight);

		tween.tweenType = Bejeweled.UI.UITween.TweenType.Alpha;
		tween.time = HighlightEaseOutTime;
		tween.stop = 0;
		tween.Restart();
		// The extra 0.1 s lets the fade-out tween finish before the tween is removed and the
		// object goes back to the pool.
		yield return new WaitForSeconds(HighlightEaseOutTime + .1f);

		tween.RemoveTween();

		ObjectPoolManager.instance.ReleaseObjectToPool(Highlight, celldupe, true);
	}
	protected void DetachArts()
	{
		FreeFallers = new List<FreeFallEffect>();
		foreach (ViewPiece gem in Targets)
		{
			if (gem != null)
			{
				GameObject detachedArt = gem.DetachArt();
				if (detachedArt != null)
				{
					if (Highlight != null)
					{
						StartCoroutine(HighlightCell(gem.gameObject.transform.position, HighlightTime));
					}

					detachedArt.layer = Constants.Instance.DetonationsLayer;

					Vector3 dir = detachedArt.transform.position - transform.position;
					// A piece almost on top of the effect has no usable direction away from it, so
					// it is sent straight up instead.
					if (dir.sqrMagnitude < 0.1f)
					{
						dir = Vector3.up;
					}

					float mag = dir.magnitude;
					dir.Normalize();
					// The push weakens with distance but is never amplified. With force 10, a gem
					// 3 units away gets 10/3, about 3.3, along dir, and one 0.5 units away gets
					// the full 10. Random noise of up to randomPercent × force, 1 unit by default,
					// is added in both cases.
					Vector3 initialVelocity = dir * force / Mathf.Max(1, mag) +
											randomPercent * force * Random.insideUnitSphere;

					// The z component is forced negative, so every piece leaves along the same
					// side of the z axis whatever the random term produced.
					initialVelocity.z = -Mathf.Abs(initialVelocity.z);

					Vector3 initialAngularVelocity = new Vector3(0, 0, Random.Range(-force, force));


					SoundManager.PlaySoundEvent(AudioEventList.PLAY_GEM_DESTROY_FLYBY, detachedArt);

					FreeFallEffect ffe = detachedArt.AddComponent<FreeFallEffect>();
					ffe.InitialVelocity = initialVelocity;
					ffe.InitialAngularVelocity = initialAngularVelocity;
					// The faller stays disabled so the art holds still until ExplosionDelayExpired
					// enables every faller at once.
					ffe.enabled = false;
					FreeFallers.Add(ffe);
				}
			}
		}
		if (Initiator != null)
		{
			SetLayerRecursive(Initiator.transform, Constants.Instance.DetonationsLayer);
			GameObject detachedArt = PreserveInitiatorEffects ?
				Initiator.DetachArt() : Initiator.DetachArtAndKillEffects();
			if (detachedArt != null)
			{
				if (Highlight != null)
				{
					StartCoroutine(HighlightCell(detachedArt.gameObject.transform.position, HighlightTime));
				}

				Vector3 direction = Vector3.back;

				// The initiator is not pushed away from the effect's position. It goes along
				// Vector3.back at full force plus the same random noise.
				Vector3 initialVelocity = direction * force +
										randomPercent * force * Random.insideUnitSphere;

				initialVelocity.z = -Mathf.Abs(initialVelocity.z);

				Vector3 initialAngularVelocity = new Vector3(0, 0, Random.Range(-force, force));

				SoundManager.PlaySoundEvent(AudioEventList.PLAY_GEM_DESTROY_FLYBY, detachedArt);

				FreeFallEffect ffe = detachedArt.AddComponent<FreeFallEffect>();
				ffe.InitialVelocity = initialVelocity;
				ffe.InitialAngularVelocity = initialAngularVelocity;
				ffe.enabled = false;
				FreeFallers.Add(ffe);
			}
		}

		if (Instigator != null)
		{
			SetLayerRecursive(Instigator.transform, Constants.Instance.DetonationsLayer);
			GameObject detachedArt = PreserveInstigatorEffects ?
				Instigator.DetachArt() : Instigator.DetachArtAndKillEffects();
			if (detachedArt != null)
			{
				if (Highlight != null)
				{
					StartCoroutine(HighlightCell(detachedArt.gameObject.transform.position, HighlightTime));
				}

				Vector3 direction = Vector3.back;

				Vector3 initialVelocity = direction * force +
										randomPercent * force * Random.insideUnitSphere;

				initialVelocity.z = -Mathf.Abs(initialVelocity.z);

				Vector3 initialAngularVelocity = new Vector3(0, 0, Random.Range(-force, force));

				SoundManager.PlaySoundEvent(AudioEventList.PLAY_GEM_DESTROY_FLYBY, detachedArt);

				FreeFallEffect ffe = detachedArt.AddComponent<FreeFallEffect>();
				ffe.InitialVelocity = initialVelocity;
				ffe.InitialAngularVelocity = initialAngularVelocity;
				ffe.enabled = false;
				FreeFallers.Add(ffe);
			}
		}
	}

	protected void ExplosionDelayExpired()
	{
		VisualEventTrigger.Trigger();

		if (FreeFallers != null)
		{
			foreach (FreeFallEffect ffe in FreeFallers)
			{
				if (ffe != null)
				{
					ffe.enabled = true;
					// The art leaves the detonations layer here and returns to the default layer
					// as it starts falling.
					ffe.gameObject.layer = Constants.Instance.DefaultLayer;
				}
			}
			CameraController.Instance.Kick(CameraKick);
		}
		FreeFallers = null;
	}

}
