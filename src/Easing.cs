/*
 * Maps a progress t from 0 to 1 onto an eased value: Linear returns t for all three curves,
 * Exponential follows powers of two, and Sinusoidal eases out along a quarter sine wave.
 */
using UnityEngine;

public class Easing
{
	public class Linear
	{
		public static float easeIn(float t)
		{
			return t;
		}

		public static float easeOut(float t)
		{
			return t;
		}

		public static float easeInOut(float t)
		{
			return t;
		}
	}

	public class Exponential
	{
		public static float easeIn(float t)
		{
			// The curve gives 2^-10 at t = 0, so that end is forced to exactly 0.
			return (t <= 0f) ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
		}

		public static float easeOut(float t)
		{
			return (t >= 1f) ? 1f : 1f - Mathf.Pow(2f, -10f * t);
		}

		public static float easeInOut(float t)
		{
			return (t < 0.5f) ? easeIn(t * 2f) * 0.5f : 0.5f + easeOut(t * 2f - 1f) * 0.5f;
		}
	}

	public class Sinusoidal
	{
		public static float easeOut(float t)
		{
			return Mathf.Sin(t * Mathf.PI * 0.5f);
		}
	}
}
