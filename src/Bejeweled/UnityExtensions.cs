using System;
using System.Collections;
using UnityEngine;

namespace Bejeweled
{
	// Small helpers the screens call on Unity objects.
	public static class UnityExtensions
	{
		// Runs the action after the given seconds, as a coroutine of the behaviour.
		public static Coroutine DelayAction(this MonoBehaviour behaviour, float seconds, Action action)
		{
			return behaviour.StartCoroutine(Delay(seconds, action));
		}

		static IEnumerator Delay(float seconds, Action action)
		{
			yield return new WaitForSeconds(seconds);
			action();
		}

		// SetActive on an object that may be missing.
		public static void SafeSetActive(this GameObject gameObject, bool active)
		{
			if (gameObject != null)
			{
				gameObject.SetActive(active);
			}
		}
	}
}
