// Stand-in of the Unity engine (the host): audio sources, clips and the listener; what is playing is kept as state, nothing is heard.
namespace UnityEngine
{
	/// <summary>
	/// Playback exists only as timing kept against the unscaled clock and the pitch, so isPlaying
	/// and time change as time passes.
	/// </summary>
	public enum AudioRolloffMode
	{
		Logarithmic,
		Linear,
		Custom
	}

	public class AudioClip : Object
	{
		public AudioClip()
		{
		}

		/// <summary>
		/// Unlike Unity, where a clip's length is read-only and comes from its audio data, the
		/// length here is set by hand and defaults to one second.
		/// </summary>
		public float length { get; set; } = 1f;
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;

		public static bool pause { get; set; }
	}

	public class AudioSource : Behaviour
	{
		AudioClip sourceClip;

		bool playing;

		float startedAt;

		float pausedAt = -1f;

		float baseTime;

		float oneShotEnd = float.MinValue;

		float sourcePitch = 1f;

		public bool loop { get; set; }

		public bool mute { get; set; }

		public float volume { get; set; } = 1f;

		public bool playOnAwake { get; set; } = true;

		public float panStereo { get; set; }

		public int priority { get; set; } = 128;

		public float dopplerLevel { get; set; } = 1f;

		public AudioRolloffMode rolloffMode { get; set; }

		public float maxDistance { get; set; } = 500f;

		static float Now
		{
			get { return Time.unscaledTime; }
		}

		void Start()
		{
			if (this.playOnAwake && this.sourceClip != null && !this.playing)
			{
				this.Play();
			}
		}

		public AudioClip clip
		{
			get { return this.sourceClip; }
			set
			{
				if (this.sourceClip != value)
				{
					this.playing = false;
					this.pausedAt = -1f;
					this.baseTime = 0f;
				}
				this.sourceClip = value;
			}
		}

		public float pitch
		{
			get { return this.sourcePitch; }
			set
			{
				if (this.playing && this.pausedAt < 0f)
				{
					this.baseTime = this.Position();
					this.startedAt = AudioSource.Now;
				}
				this.sourcePitch = value;
			}
		}

		float ClipLength
		{
			get { return this.sourceClip == null ? 0f : this.sourceClip.length; }
		}

		float Position()
		{
			return this.baseTime + (AudioSource.Now - this.startedAt) * Mathf.Abs(this.sourcePitch);
		}

		void Evaluate()
		{
			if (!this.playing || this.pausedAt >= 0f || this.loop)
			{
				return;
			}
			if (this.sourceClip == null || this.Position() >= this.ClipLength)
			{
				this.playing = false;
				this.baseTime = 0f;
			}
		}

		public bool isPlaying
		{
			get
			{
				this.Evaluate();
				if (this.playing && this.pausedAt < 0f && AudioSource.Now >= this.startedAt)
				{
					return true;
				}
				return AudioSource.Now < this.oneShotEnd;
			}
		}

		public float time
		{
			get
			{
				this.Evaluate();
				if (!this.playing)
				{
					return this.baseTime;
				}
				if (this.pausedAt >= 0f)
				{
					return this.pausedAt;
				}
				float t = Mathf.Max(0f, this.Position());
				float len = this.ClipLength;
				return this.loop && len > 0f ? t % len : t;
			}
			set
			{
				this.baseTime = value;
				this.startedAt = AudioSource.Now;
				if (this.pausedAt >= 0f)
				{
					this.pausedAt = value;
				}
			}
		}

		public void Play()
		{
			this.PlayAt(AudioSource.Now);
		}

		public void Play(ulong delay)
		{
			this.PlayAt(AudioSource.Now + delay / 44100f);
		}

		void PlayAt(float start)
		{
			if (this.sourceClip == null)
			{
				return;
			}
			this.playing = true;
			this.pausedAt = -1f;
			this.baseTime = 0f;
			this.startedAt = start;
		}

		public void PlayOneShot(AudioClip clip)
		{
			this.PlayOneShot(clip, 1f);
		}

		/// <summary>
		/// The volumeScale argument is ignored here, while Unity applies it to the volume of that
		/// one shot.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null)
			{
				return;
			}
			float end = AudioSource.Now + clip.length / Mathf.Max(0.01f, Mathf.Abs(this.sourcePitch));
			this.oneShotEnd = Mathf.Max(this.oneShotEnd, end);
		}

		public void Stop()
		{
			this.playing = false;
			this.pausedAt = -1f;
			this.baseTime = 0f;
			this.oneShotEnd = float.MinValue;
		}

		public void Pause()
		{
			this.Evaluate();
			if (this.playing && this.pausedAt < 0f)
			{
				this.pausedAt = this.time;
			}
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			AudioSource.PlayClipAtPoint(clip, position, 1f);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			if (clip == null)
			{
				return;
			}
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.Play();
			Object.Destroy(go, clip.length);
		}
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		public AudioMixer()
		{
		}
	}
}
