// Stand-in for Unity: Mathf float helpers
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Rad2Deg = 180f / PI;
		public static float Abs(float f) => Math.Abs(f);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Atan(float f) => (float)Math.Atan(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Ceil(float f) => (float)Math.Ceiling(f);
		public static int RoundToInt(float f) => (int)Math.Round(f);
		public static float Clamp(float value, float min, float max) { if (value < min) value = min; else if (value > max) value = max; return value; }
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0f, 1f);
		public static float SmoothStep(float from, float to, float t) { t = Clamp(t, 0f, 1f); t = t * t * (3f - 2f * t); return to * t + from * (1f - t); }
		/// <summary>
		/// This stub keeps Repeat private; Unity exposes Mathf.Repeat publicly and computes it the
		/// same way.
		/// </summary>
		static float Repeat(float t, float length) => Clamp(t - (float)Math.Floor(t / length) * length, 0f, length);
		public static float PingPong(float t, float length) { t = Repeat(t, length * 2f); return length - Abs(t - length); }
		public static float DeltaAngle(float current, float target) { float d = Repeat(target - current, 360f); return d > 180f ? d - 360f : d; }

		// Critically damped spring toward target, stepped by Time.deltaTime, never overshooting.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float dt = Time.deltaTime;
			smoothTime = Math.Max(0.0001f, smoothTime);
			float omega = 2f / smoothTime, k = omega * dt;
			float decay = 1f / (1f + k + 0.48f * k * k + 0.235f * k * k * k);
			float offset = current - target;
			float step = (currentVelocity + omega * offset) * dt;
			currentVelocity = (currentVelocity - omega * step) * decay;
			float result = target + (offset + step) * decay;
			if (target - current > 0f == result > target) { result = target; currentVelocity = 0f; }
			return result;
		}
	}
}
