/*
 * GetAlpha and SetAlpha check for the same three components in the same order, so the tween reads
 * and writes one and the same alpha.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Bejeweled.UI
{
	// Tweens its object while enabled: its alpha (a CanvasGroup's, else its graphic's or renderer's)
	// from where it is to stop, over time; Restart begins again from there.
	public class UITween : MonoBehaviour
	{
		public enum TweenType
		{
			Alpha,
		}

		public TweenType tweenType;
		public float time = 1f;
		public float stop;

		public LTDescr activeTween { get; private set; }

		void OnEnable()
		{
			Restart();
		}

		void OnDisable()
		{
			RemoveTween();
		}

		public void Restart()
		{
			RemoveTween();
			// The tween starts from GetAlpha, so a restart mid-fade carries on from the alpha
			// already reached instead of jumping. For example, at 0.6 with stop 0, it fades from
			// 0.6 to 0 over the full time.
			activeTween = LeanTween.value(gameObject, SetAlpha, GetAlpha(), stop, time);
		}

		public void RemoveTween()
		{
			if (activeTween != null)
			{
				// LeanTween.cancel on the game object cancels every LeanTween tween on this
				// object, not only activeTween.
				LeanTween.cancel(gameObject);
				activeTween = null;
			}
		}

		float GetAlpha()
		{
			CanvasGroup group = GetComponent<CanvasGroup>();
			Graphic graphic = GetComponent<Graphic>();
			Renderer render = GetComponent<Renderer>();
			// With none of the three components the start is 1, and SetAlpha then changes nothing.
			return group != null ? group.alpha : graphic != null ? graphic.color.a : render != null ? render.material.color.a : 1f;
		}

		void SetAlpha(float alpha)
		{
			CanvasGroup group = GetComponent<CanvasGroup>();
			Graphic graphic = GetComponent<Graphic>();
			Renderer render = GetComponent<Renderer>();
			if (group != null)
			{
				group.alpha = alpha;
			}
			else if (graphic != null)
			{
				Color c = graphic.color;
				c.a = alpha;
				graphic.color = c;
			}
			else if (render != null)
			{
				Color c = render.material.color;
				c.a = alpha;
				render.material.color = c;
			}
		}
	}
}
