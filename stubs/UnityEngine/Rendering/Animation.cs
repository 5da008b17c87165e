// Stand-in of the Unity engine (the host): legacy Animation; which clip plays and its time are kept as state, computed from Time.time when read.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Clamp = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public enum QueueMode
	{
		CompleteOthers = 0,
		PlayNow = 2
	}

	public class AnimationClip : Object
	{
		public AnimationClip()
		{
		}

		public float length { get; set; } = 1f;

		public WrapMode wrapMode { get; set; }
	}

	[Serializable]
	public class AnimationState
	{
		internal Animation owner;

		internal string stateName;

		internal AnimationClip stateClip;

		internal bool playing;

		internal float baseTime;

		internal float startedAt;

		internal float endedAt;

		float stateSpeed = 1f;

		WrapMode stateWrap = WrapMode.Default;

		public string name
		{
			get { return this.stateName; }
			set { this.stateName = value; }
		}

		public AnimationClip clip
		{
			get { return this.stateClip; }
		}

		public float length
		{
			get { return this.stateClip == null ? 1f : this.stateClip.length; }
		}

		public int layer { get; set; }

		public float weight { get; set; } = 1f;

		public WrapMode wrapMode
		{
			get
			{
				if (this.stateWrap != WrapMode.Default)
				{
					return this.stateWrap;
				}
				if (this.owner != null && this.owner.wrapMode != WrapMode.Default)
				{
					return this.owner.wrapMode;
				}
				return this.stateClip == null ? WrapMode.Default : this.stateClip.wrapMode;
			}
			set { this.stateWrap = value; }
		}

		public float speed
		{
			get { return this.stateSpeed; }
			set
			{
				this.Evaluate();
				if (this.playing)
				{
					this.baseTime = this.Current();
					this.startedAt = Time.time;
				}
				this.stateSpeed = value;
			}
		}

		public bool enabled
		{
			get
			{
				this.Evaluate();
				return this.playing;
			}
			set
			{
				this.Evaluate();
				if (value == this.playing)
				{
					return;
				}
				if (value)
				{
					this.startedAt = Time.time;
				}
				else
				{
					this.baseTime = this.Current();
				}
				this.playing = value;
			}
		}

		public float time
		{
			get
			{
				this.Evaluate();
				return this.playing ? this.Current() : this.baseTime;
			}
			set
			{
				this.Evaluate();
				this.baseTime = value;
				this.startedAt = Time.time;
			}
		}

		public float normalizedTime
		{
			get { return this.length > 0f ? this.time / this.length : 0f; }
			set { this.time = value * this.length; }
		}

		float Current()
		{
			return this.baseTime + (Time.time - this.startedAt) * this.stateSpeed;
		}

		internal void Evaluate()
		{
			if (!this.playing)
			{
				return;
			}
			WrapMode mode = this.wrapMode;
			if (mode != WrapMode.Default && mode != WrapMode.Once)
			{
				if (mode == WrapMode.ClampForever && this.Current() > this.length)
				{
					this.baseTime = this.length;
					this.startedAt = Time.time;
				}
				return;
			}
			float t = this.Current();
			if ((this.stateSpeed >= 0f && t >= this.length) || (this.stateSpeed < 0f && t <= 0f))
			{
				float remaining = this.stateSpeed >= 0f ? this.length - this.baseTime : -this.baseTime;
				this.endedAt = this.stateSpeed == 0f ? Time.time : this.startedAt + remaining / this.stateSpeed;
				this.playing = false;
				this.baseTime = 0f;
			}
		}

		internal void Start()
		{
			this.playing = true;
			this.startedAt = Time.time;
			if (this.stateSpeed < 0f && this.baseTime <= 0f)
			{
				this.baseTime = this.length;
			}
		}

		internal void Halt()
		{
			this.playing = false;
			this.baseTime = 0f;
			this.endedAt = Time.time;
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		[Serializable]
		class Queued
		{
			internal AnimationState state;

			internal PlayMode mode;
		}

		List<AnimationState> states = new List<AnimationState>();

		List<Queued> queue = new List<Queued>();

		AnimationClip defaultClip;

		public WrapMode wrapMode { get; set; }

		public bool playAutomatically { get; set; } = true;

		public AnimationClip clip
		{
			get { return this.defaultClip; }
			set { this.defaultClip = value; }
		}

		void Start()
		{
			if (this.playAutomatically && this.defaultClip != null)
			{
				this.Play();
			}
		}

		AnimationState Find(string name)
		{
			foreach (AnimationState s in this.states)
			{
				if (s.stateName == name)
				{
					return s;
				}
			}
			return null;
		}

		/// <summary>
		/// Any unknown name gets a new state here, with the default clip when names match or else a
		/// fresh clip of length 1; Unity returns null for a name it has no state for.
		/// </summary>
		AnimationState State(string name)
		{
			AnimationState s = this.Find(name);
			if (s == null)
			{
				AnimationClip c = this.defaultClip != null && this.defaultClip.name == name ? this.defaultClip : new AnimationClip { name = name };
				s = new AnimationState { owner = this, stateName = name, stateClip = c };
				this.states.Add(s);
			}
			return s;
		}

		void RunQueue()
		{
			while (this.queue.Count > 0)
			{
				Queued q = this.queue[0];
				float lastEnd = float.MinValue;
				foreach (AnimationState s in this.states)
				{
					if (s.layer != q.state.layer || s == q.state)
					{
						continue;
					}
					s.Evaluate();
					if (s.playing)
					{
						return;
					}
					lastEnd = Mathf.Max(lastEnd, s.endedAt);
				}
				this.queue.RemoveAt(0);
				this.StartState(q.state, q.mode);
				if (lastEnd > float.MinValue && lastEnd < Time.time)
				{
					q.state.startedAt = lastEnd;
					q.state.Evaluate();
				}
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				this.RunQueue();
				return this.State(name);
			}
		}

		public bool isPlaying
		{
			get
			{
				this.RunQueue();
				foreach (AnimationState s in this.states)
				{
					if (s.enabled)
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			this.RunQueue();
			AnimationState s = this.Find(name);
			return s != null && s.enabled;
		}

		void StartState(AnimationState state, PlayMode mode)
		{
			foreach (AnimationState s in this.states)
			{
				if (s != state && (mode == PlayMode.StopAll || s.layer == state.layer))
				{
					s.Evaluate();
					if (s.playing)
					{
						s.Halt();
					}
				}
			}
			state.Evaluate();
			if (!state.playing)
			{
				state.Start();
			}
		}

		public bool Play()
		{
			return this.defaultClip != null && this.Play(this.defaultClip.name);
		}

		public bool Play(PlayMode mode)
		{
			return this.defaultClip != null && this.Play(this.defaultClip.name, mode);
		}

		public bool Play(string animation)
		{
			return this.Play(animation, PlayMode.StopSameLayer);
		}

		/// <summary>
		/// Returns true for any non-null name, since State creates one, whereas Unity returns false
		/// when there is no such animation.
		/// </summary>
		public bool Play(string animation, PlayMode mode)
		{
			if (animation == null)
			{
				return false;
			}
			this.queue.Clear();
			this.StartState(this.State(animation), mode);
			return true;
		}

		public void CrossFade(string animation)
		{
			this.Play(animation);
		}

		/// <summary>
		/// Plays at once and the fade length is ignored, while Unity fades the other animations out
		/// over it.
		/// </summary>
		public void CrossFade(string animation, float fadeLength)
		{
			this.Play(animation);
		}

		public void Blend(string animation)
		{
			this.Blend(animation, 1f, 0.3f);
		}

		public void Blend(string animation, float targetWeight)
		{
			this.Blend(animation, targetWeight, 0.3f);
		}

		/// <summary>
		/// The weight is set at once and the fade length ignored, where Unity moves the weight
		/// towards it over fadeLength.
		/// </summary>
		public void Blend(string animation, float targetWeight, float fadeLength)
		{
			AnimationState s = this.State(animation);
			s.weight = targetWeight;
			s.enabled = true;
		}

		public AnimationState PlayQueued(string animation)
		{
			return this.PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
		}

		public AnimationState PlayQueued(string animation, QueueMode queue)
		{
			return this.PlayQueued(animation, queue, PlayMode.StopSameLayer);
		}

		public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode)
		{
			AnimationState s = this.State(animation);
			if (queue == QueueMode.PlayNow)
			{
				this.StartState(s, mode);
				return s;
			}
			this.queue.Add(new Queued { state = s, mode = mode });
			this.RunQueue();
			return s;
		}

		public void Stop()
		{
			this.queue.Clear();
			foreach (AnimationState s in this.states)
			{
				s.Halt();
			}
		}

		public void Stop(string name)
		{
			AnimationState s = this.Find(name);
			if (s != null)
			{
				s.Halt();
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = this.Find(newName);
			if (s == null)
			{
				s = new AnimationState { owner = this, stateName = newName };
				this.states.Add(s);
			}
			s.stateClip = clip;
		}

		/// <summary>
		/// The frame range is ignored and the whole clip is added, where Unity makes a clip of just
		/// those frames.
		/// </summary>
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame)
		{
			this.AddClip(clip, newName);
		}

		public IEnumerator GetEnumerator()
		{
			this.RunQueue();
			return this.states.ToArray().GetEnumerator();
		}
	}
}
