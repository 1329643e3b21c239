// Stand-in for the LeanTween asset (LeanTween, LTDescr, LeanTweenType): tweens of a value, a
// position, a rotation, a scale or a colour, advanced by one object's Update in the frame loop (the
// "~LeanTween" object, made on the first tween and kept across scenes), with their ease, delay
// and callbacks. Called members only.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType
{
	/// <summary>
	/// Real LeanTween has many more ease types, such as easeInQuad, easeOutBack and easeOutElastic;
	/// this stub has only these five, and its Ease method treats any other value as linear.
	/// </summary>
	linear, easeOutQuad, easeInOutQuad, easeOutCubic, easeInOutCubic
}

public class LeanTween : MonoBehaviour
{
	private static readonly List<LTDescr> s_Tweens = new List<LTDescr>();
	private static LeanTween s_Runner;

	private void Update()
	{
		foreach (LTDescr tween in s_Tweens.ToArray())
			if (tween.target == null || tween.Advance(Time.deltaTime)) s_Tweens.Remove(tween);
	}

	private void OnDestroy()
	{
		s_Tweens.Clear();
	}

	private static LTDescr Add(GameObject target, float time, Func<float[]> read, Action<float[]> write, float[] to)
	{
		if (s_Runner == null) {
			var go = new GameObject("~LeanTween");
			DontDestroyOnLoad(go);
			s_Runner = go.AddComponent<LeanTween>();
		}
		var tween = new LTDescr { target = target, time = time, read = read, write = write, to = to };
		s_Tweens.Add(tween);
		return tween;
	}

	private static float[] V(Vector3 v) { return new[] { v.x, v.y, v.z }; }
	private static Vector3 V(float[] f) { return new Vector3(f[0], f[1], f[2]); }
	private static float[] C(Color c) { return new[] { c.r, c.g, c.b, c.a }; }
	private static Color C(float[] f) { return new Color(f[0], f[1], f[2], f[3]); }

	public static LTDescr value(GameObject gameObject, float from, float to, float time)
	{
		LTDescr tween = Add(gameObject, time, null, null, new[] { to });
		tween.from = new[] { from };
		return tween;
	}

	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
	{
		return value(gameObject, from, to, time).setOnUpdate(callOnUpdate);
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () => V(t.position), f => t.position = V(f), V(to));
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () => V(t.localPosition), f => t.localPosition = V(f), V(to));
	}

	public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () => V(t.localEulerAngles), f => t.localEulerAngles = V(f), V(to));
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		return Add(gameObject, time, () => V(t.localScale), f => t.localScale = V(f), V(to));
	}

	// The colour of the object's UI graphic or renderer's material.
	public static LTDescr color(GameObject gameObject, Color to, float time)
	{
		Graphic graphic = gameObject.GetComponent<Graphic>();
		Renderer renderer = gameObject.GetComponent<Renderer>();
		Func<float[]> read = () => C(graphic != null ? graphic.color : renderer != null ? renderer.material.color : Color.white);
		Action<float[]> write = f => {
			if (graphic != null) graphic.color = C(f);
			else if (renderer != null) renderer.material.color = C(f);
		};
		return Add(gameObject, time, read, write, C(to));
	}

	public static void cancel(GameObject gameObject)
	{
		s_Tweens.RemoveAll(t => t.target == gameObject);
	}
}

public class LTDescr
{
	internal GameObject target;
	internal float time, delay, passed;
	internal float[] from, to;
	internal Func<float[]> read;
	internal Action<float[]> write;
	private LeanTweenType m_Ease = LeanTweenType.linear;
	private AnimationCurve m_Curve;
	private bool m_Started;
	private Action<float> m_OnUpdateFloat;
	private Action<Vector3> m_OnUpdateVector3;
	private Action m_OnComplete;

	public LTDescr setEase(LeanTweenType easeType) { m_Ease = easeType; m_Curve = null; return this; }
	public LTDescr setEase(AnimationCurve easeCurve) { m_Curve = easeCurve; return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setFrom(Vector3 from) { this.from = new[] { from.x, from.y, from.z }; return this; }
	public LTDescr setOnUpdate(Action<float> onUpdate) { m_OnUpdateFloat = onUpdate; return this; }
	public LTDescr setOnUpdate(Action<Vector3> onUpdate) { m_OnUpdateVector3 = onUpdate; return this; }
	public LTDescr setOnComplete(Action onComplete) { m_OnComplete = onComplete; return this; }

	// One frame of the tween; true once it has ended.
	internal bool Advance(float dt)
	{
		if (delay > 0f) {
			delay -= dt;
			if (delay > 0f) return false;
			dt = -delay;
		}
		if (!m_Started) {
			m_Started = true;
			if (from == null) from = read();
		}
		passed = Math.Min(time, passed + dt);
		float ratio = time > 0f ? passed / time : 1f;
		float eased = m_Curve != null ? m_Curve.Evaluate(ratio) : Ease(ratio);
		var value = new float[to.Length];
		for (int i = 0; i < value.Length; i++) value[i] = from[i] + (to[i] - from[i]) * eased;
		if (write != null) write(value);
		if (m_OnUpdateFloat != null) m_OnUpdateFloat(value.Length == 1 ? value[0] : eased);
		if (m_OnUpdateVector3 != null && value.Length >= 3) m_OnUpdateVector3(new Vector3(value[0], value[1], value[2]));
		if (passed < time) return false;
		if (m_OnComplete != null) m_OnComplete();
		return true;
	}

	private float Ease(float t)
	{
		switch (m_Ease) {
			case LeanTweenType.easeOutQuad: return t * (2f - t);
			case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
			case LeanTweenType.easeOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
			case LeanTweenType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
			default: return t;
		}
	}
}
