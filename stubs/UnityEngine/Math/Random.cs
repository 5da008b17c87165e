// Stand-in of the Unity engine (the host): Random, plain maths for the game's scripts.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static readonly object gate = new object();
		static int currentSeed;
		/// <summary>
		/// Starts from seed 0, so every run repeats one sequence. Unity seeds its generator
		/// randomly at startup and uses xorshift128, so a given seed gives other numbers there than
		/// here.
		/// </summary>
		static System.Random rng = new System.Random(currentSeed);

		public static int seed
		{
			get { return currentSeed; }
			set { InitState(value); }
		}

		internal static void ResetState()
		{
			InitState(0);
		}

		public static void InitState(int seed)
		{
			lock (gate)
			{
				currentSeed = seed;
				rng = new System.Random(seed);
			}
		}

		// Uniform in [0, 1], both ends included.
		public static float value
		{
			get
			{
				lock (gate)
				{
					return rng.Next(0, 0x1000001) / 16777216f;
				}
			}
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		// Max exclusive; if max < min the result lies in (max, min].
		public static int Range(int min, int max)
		{
			if (min == max)
			{
				return min;
			}
			lock (gate)
			{
				if (max > min)
				{
					return (int)(min + (long)(rng.NextDouble() * ((long)max - min)));
				}
				return (int)(min - (long)(rng.NextDouble() * ((long)min - max)));
			}
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (p.sqrMagnitude <= 1f)
					{
						return p;
					}
				}
			}
		}

		public static Vector2 insideUnitCircle
		{
			get
			{
				while (true)
				{
					Vector2 p = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
					if (p.sqrMagnitude <= 1f)
					{
						return p;
					}
				}
			}
		}

		public static Vector3 onUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 p = insideUnitSphere;
					float sqr = p.sqrMagnitude;
					if (sqr > 1E-04f)
					{
						return p / (float)Math.Sqrt(sqr);
					}
				}
			}
		}

		// Uniformly distributed rotation (Shoemake's method).
		public static Quaternion rotationUniform
		{
			get
			{
				float u1 = value;
				float u2 = value * 2f * Mathf.PI;
				float u3 = value * 2f * Mathf.PI;
				float a = (float)Math.Sqrt(1f - u1);
				float b = (float)Math.Sqrt(u1);
				return new Quaternion(a * (float)Math.Sin(u2), a * (float)Math.Cos(u2), b * (float)Math.Sin(u3), b * (float)Math.Cos(u3));
			}
		}

		public static Quaternion rotation
		{
			get { return rotationUniform; }
		}
	}
}
