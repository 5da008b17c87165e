// Stand-in of the Unity engine (the host): particle systems and legacy emitters; what is playing is kept as state, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		float startedAt;

		float pausedTime = -1f;

		bool touched;

		bool playing;

		List<float> particleDeaths = new List<float>();

		public bool loop { get; set; } = true;

		public float duration { get; set; } = 5f;

		public bool playOnAwake { get; set; } = true;

		public bool enableEmission { get; set; } = true;

		public float startLifetime { get; set; } = 5f;

		bool Running
		{
			get
			{
				if (!this.touched)
				{
					// Before any call, a system counts as running only if it both plays on awake
					// and loops; in Unity, a non-looping system that plays on awake runs for its
					// duration.
					return this.playOnAwake && this.loop;
				}
				if (!this.playing || this.pausedTime >= 0f)
				{
					return false;
				}
				if (!this.loop && Time.time - this.startedAt >= this.duration)
				{
					this.playing = false;
				}
				return this.playing;
			}
		}

		bool Paused
		{
			get { return this.touched && this.playing && this.pausedTime >= 0f; }
		}

		IEnumerable<ParticleSystem> Systems(bool withChildren)
		{
			if (!withChildren || this.gameObject == null)
			{
				return new ParticleSystem[] { this };
			}
			return this.gameObject.GetComponentsInChildren<ParticleSystem>(true);
		}

		public void Play()
		{
			this.Play(true);
		}

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem ps in this.Systems(withChildren))
			{
				if (ps.Paused)
				{
					ps.startedAt = Time.time - ps.pausedTime;
				}
				else if (!ps.Running || !ps.touched)
				{
					ps.startedAt = Time.time;
				}
				ps.touched = true;
				ps.playing = true;
				ps.pausedTime = -1f;
			}
		}

		public void Stop()
		{
			this.Stop(true);
		}

		public void Stop(bool withChildren)
		{
			foreach (ParticleSystem ps in this.Systems(withChildren))
			{
				ps.touched = true;
				ps.playing = false;
				ps.pausedTime = -1f;
			}
		}

		public void Pause()
		{
			this.Pause(true);
		}

		public void Pause(bool withChildren)
		{
			foreach (ParticleSystem ps in this.Systems(withChildren))
			{
				if (ps.Running)
				{
					ps.touched = true;
					ps.playing = true;
					ps.pausedTime = Time.time - ps.startedAt;
				}
			}
		}

		public void Clear()
		{
			this.Clear(true);
		}

		public void Clear(bool withChildren)
		{
			foreach (ParticleSystem ps in this.Systems(withChildren))
			{
				ps.particleDeaths.Clear();
			}
		}

		public void Emit(int count)
		{
			for (int i = 0; i < count; i++)
			{
				// Emitted particles only get a death time recorded here; nothing else is
				// simulated.
				this.particleDeaths.Add(Time.time + this.startLifetime);
			}
		}
	}

	public class ParticleEmitter : Component
	{
		List<float> particleDeaths = new List<float>();

		float emitSince;

		bool emitting = true;

		public bool enabled { get; set; } = true;

		public bool emit
		{
			get { return this.emitting; }
			set
			{
				if (value && !this.emitting)
				{
					this.emitSince = Time.time;
				}
				this.emitting = value;
			}
		}

		public float minEmission { get; set; } = 50f;

		public float maxEmission { get; set; } = 50f;

		public float minEnergy { get; set; } = 3f;

		public float maxEnergy { get; set; } = 3f;

		public float minSize { get; set; } = 0.1f;

		public float maxSize { get; set; } = 0.1f;

		public Vector3 localVelocity { get; set; }

		public void Emit()
		{
			this.Emit(Mathf.RoundToInt(Random.Range(this.minEmission, this.maxEmission)));
		}

		public void Emit(int count)
		{
			for (int i = 0; i < count; i++)
			{
				this.particleDeaths.Add(Time.time + Random.Range(this.minEnergy, this.maxEnergy));
			}
		}
	}

	public enum ParticleRenderMode
	{
		Billboard = 0,
		Stretch = 3,
		SortedBillboard = 2,
		HorizontalBillboard = 4,
		VerticalBillboard = 5
	}

	public class ParticleRenderer : Renderer
	{
		public ParticleRenderMode particleRenderMode { get; set; }

		public float velocityScale { get; set; }
	}

	public static class ParticleComponents
	{
		extension(Component component)
		{
			public ParticleEmitter particleEmitter
			{
				get { return component.GetComponent<ParticleEmitter>(); }
			}
		}
	}
}
