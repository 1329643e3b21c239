// Stand-in for Unity's Mathf, Random, AnimationCurve and Keyframe (UnityEngine): float maths,
// a seeded random source, and curves evaluated from Hermite keys.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static readonly float Epsilon = float.Epsilon;

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Tan(float f) { return (float)Math.Tan(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int value) { return Math.Abs(value); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }

		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float InverseLerp(float a, float b, float value) { return a != b ? Clamp01((value - a) / (b - a)) : 0f; }
		public static float SmoothStep(float from, float to, float t)
		{
			t = Clamp01(t);
			t = -2f * t * t * t + 3f * t * t;
			return to * t + from * (1f - t);
		}
		public static bool Approximately(float a, float b)
		{
			return Math.Abs(b - a) < Math.Max(1E-06f * Math.Max(Math.Abs(a), Math.Abs(b)), Epsilon * 8f);
		}
	}

	public static class Random
	{
		/// <summary>
		/// Numbers come from System.Random, so a given seed yields other sequences here than in
		/// Unity, whose generator uses a different algorithm.
		/// </summary>
		private static System.Random s_Random = new System.Random();
		private static int s_Seed = Environment.TickCount;

		[Obsolete("Use Random.InitState instead.")]
		public static int seed { get { return s_Seed; } set { s_Seed = value; s_Random = new System.Random(value); } }

		/// <summary>
		/// Unity's float Range can return max; here NextDouble stays below 1, so max comes out only
		/// through float rounding.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
		// max excluded; when max is not above min, min.
		public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }

		public static Vector3 onUnitSphere
		{
			get
			{
				double z = s_Random.NextDouble() * 2.0 - 1.0, a = s_Random.NextDouble() * 2.0 * Math.PI, r = Math.Sqrt(1.0 - z * z);
				return new Vector3((float)(r * Math.Cos(a)), (float)(r * Math.Sin(a)), (float)z);
			}
		}
		public static Vector3 insideUnitSphere { get { return onUnitSphere * (float)Math.Pow(s_Random.NextDouble(), 1.0 / 3.0); } }
		public static Vector2 insideUnitCircle
		{
			get
			{
				double a = s_Random.NextDouble() * 2.0 * Math.PI, r = Math.Sqrt(s_Random.NextDouble());
				return new Vector2((float)(r * Math.Cos(a)), (float)(r * Math.Sin(a)));
			}
		}
	}

	[Serializable]
	public struct Keyframe
	{
		[SerializeField] internal float time, value, inTangent, outTangent;

		public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		[SerializeField] private Keyframe[] m_Curve;

		public AnimationCurve() : this(new Keyframe[0]) { }

		public AnimationCurve(params Keyframe[] keys)
		{
			m_Curve = (Keyframe[])keys.Clone();
			Array.Sort(m_Curve, (p, q) => p.time.CompareTo(q.time));
		}

		// Hermite interpolation between the keys around the time; before the first key and after
		// the last the end values hold.
		public float Evaluate(float time)
		{
			int n = m_Curve.Length;
			if (n == 0) return 0f;
			if (time <= m_Curve[0].time) return m_Curve[0].value;
			if (time >= m_Curve[n - 1].time) return m_Curve[n - 1].value;
			int i = 1;
			while (m_Curve[i].time < time) i++;
			Keyframe a = m_Curve[i - 1], b = m_Curve[i];
			float dt = b.time - a.time;
			if (dt <= 0f || float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
			float s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2f * s3 - 3f * s2 + 1f) * a.value + (s3 - 2f * s2 + s) * dt * a.outTangent
				+ (-2f * s3 + 3f * s2) * b.value + (s3 - s2) * dt * b.inTangent;
		}
	}
}
