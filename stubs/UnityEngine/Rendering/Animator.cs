// Stand-in of the Unity engine (the host): Animator; parameters and the current state of each layer are kept as state, nothing moves.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		public RuntimeAnimatorController()
		{
		}
	}

	public struct AnimatorStateInfo
	{
		internal int fullPath;

		internal int shortName;

		internal float normalized;

		internal float stateLength;

		public int nameHash
		{
			get { return this.fullPath; }
		}

		public float normalizedTime
		{
			get { return this.normalized; }
		}

		public float length
		{
			get { return this.stateLength; }
		}

		public bool loop
		{
			// This stub always reports a non-looping state, whereas Unity reports whether the
			// current state's motion loops.
			get { return false; }
		}

		public bool IsName(string name)
		{
			int h = Animator.StringToHash(name);
			return h == this.fullPath || h == this.shortName;
		}
	}

	public class Animator : Behaviour
	{
		[Serializable]
		class Parameter
		{
			internal int hash;

			internal float value;
		}

		[Serializable]
		class Layer
		{
			internal int index;

			internal int fullPath;

			internal int shortName;

			internal float baseTime;

			internal float enteredAt;

			internal float weight;
		}

		static readonly Dictionary<int, string> names = new Dictionary<int, string>();

		static readonly uint[] crcTable = Animator.MakeTable();

		List<Parameter> parameters = new List<Parameter>();

		List<Layer> layers = new List<Layer>();

		float animatorSpeed = 1f;

		public float speed
		{
			get { return this.animatorSpeed; }
			set
			{
				foreach (Layer l in this.layers)
				{
					l.baseTime = this.Elapsed(l);
					l.enteredAt = Time.time;
				}
				this.animatorSpeed = value;
			}
		}

		static uint[] MakeTable()
		{
			uint[] table = new uint[256];
			for (uint i = 0; i < 256; i++)
			{
				uint c = i;
				for (int k = 0; k < 8; k++)
				{
					c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
				}
				table[i] = c;
			}
			return table;
		}

		public static int StringToHash(string name)
		{
			if (name == null)
			{
				name = "";
			}
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name))
			{
				crc = Animator.crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
			}
			int hash = (int)(crc ^ 0xFFFFFFFFu);
			lock (Animator.names)
			{
				Animator.names[hash] = name;
			}
			return hash;
		}

		public int layerCount
		{
			get
			{
				int count = 1;
				foreach (Layer l in this.layers)
				{
					count = Mathf.Max(count, l.index + 1);
				}
				return count;
			}
		}

		Parameter Param(int hash)
		{
			foreach (Parameter p in this.parameters)
			{
				if (p.hash == hash)
				{
					return p;
				}
			}
			Parameter n = new Parameter { hash = hash };
			this.parameters.Add(n);
			return n;
		}

		float Value(int hash)
		{
			foreach (Parameter p in this.parameters)
			{
				if (p.hash == hash)
				{
					return p.value;
				}
			}
			return 0f;
		}

		public void SetBool(string name, bool value)
		{
			this.SetBool(Animator.StringToHash(name), value);
		}

		public void SetBool(int id, bool value)
		{
			this.Param(id).value = value ? 1f : 0f;
		}

		public bool GetBool(string name)
		{
			return this.GetBool(Animator.StringToHash(name));
		}

		public bool GetBool(int id)
		{
			return this.Value(id) != 0f;
		}

		public void SetFloat(string name, float value)
		{
			this.SetFloat(Animator.StringToHash(name), value);
		}

		public void SetFloat(int id, float value)
		{
			this.Param(id).value = value;
		}

		public void SetFloat(string name, float value, float dampTime, float deltaTime)
		{
			// The damping arguments are ignored here, so the value is set at once; Unity moves the
			// parameter toward the value over dampTime.
			this.SetFloat(name, value);
		}

		public float GetFloat(string name)
		{
			return this.GetFloat(Animator.StringToHash(name));
		}

		public float GetFloat(int id)
		{
			return this.Value(id);
		}

		public void SetInteger(string name, int value)
		{
			this.SetInteger(Animator.StringToHash(name), value);
		}

		public void SetInteger(int id, int value)
		{
			this.Param(id).value = value;
		}

		public int GetInteger(string name)
		{
			return this.GetInteger(Animator.StringToHash(name));
		}

		public int GetInteger(int id)
		{
			return (int)this.Value(id);
		}

		public void SetTrigger(string name)
		{
			this.SetTrigger(Animator.StringToHash(name));
		}

		public void SetTrigger(int id)
		{
			this.Param(id).value = 1f;
		}

		public void ResetTrigger(string name)
		{
			this.ResetTrigger(Animator.StringToHash(name));
		}

		public void ResetTrigger(int id)
		{
			this.Param(id).value = 0f;
		}

		Layer LayerAt(int index)
		{
			if (index < 0)
			{
				index = 0;
			}
			foreach (Layer l in this.layers)
			{
				if (l.index == index)
				{
					return l;
				}
			}
			Layer n = new Layer { index = index, weight = index == 0 ? 1f : 0f, enteredAt = Time.time };
			this.layers.Add(n);
			return n;
		}

		float Elapsed(Layer l)
		{
			return l.baseTime + (Time.time - l.enteredAt) * this.animatorSpeed;
		}

		string LayerName(int layerIndex)
		{
			return layerIndex <= 0 ? "Base Layer" : "Layer " + layerIndex;
		}

		public void SetLayerWeight(int layerIndex, float weight)
		{
			this.LayerAt(layerIndex).weight = weight;
		}

		void Enter(int hash, int layer, float normalizedTime)
		{
			Layer l = this.LayerAt(layer);
			int previous = l.fullPath;
			string name;
			lock (Animator.names)
			{
				Animator.names.TryGetValue(hash, out name);
			}
			if (name != null && name.Contains("."))
			{
				l.fullPath = hash;
				l.shortName = Animator.StringToHash(name.Substring(name.LastIndexOf('.') + 1));
			}
			else if (name != null)
			{
				l.shortName = hash;
				l.fullPath = Animator.StringToHash(this.LayerName(l.index) + "." + name);
			}
			else
			{
				l.shortName = hash;
				l.fullPath = hash;
			}
			if (!float.IsNegativeInfinity(normalizedTime))
			{
				l.baseTime = normalizedTime;
				l.enteredAt = Time.time;
			}
			else if (l.fullPath != previous)
			{
				l.baseTime = 0f;
				l.enteredAt = Time.time;
			}
		}

		public void Play(string stateName)
		{
			this.Play(Animator.StringToHash(stateName), -1, float.NegativeInfinity);
		}

		public void Play(string stateName, int layer)
		{
			this.Play(Animator.StringToHash(stateName), layer, float.NegativeInfinity);
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			this.Play(Animator.StringToHash(stateName), layer, normalizedTime);
		}

		public void Play(int stateNameHash)
		{
			this.Play(stateNameHash, -1, float.NegativeInfinity);
		}

		public void Play(int stateNameHash, int layer)
		{
			this.Play(stateNameHash, layer, float.NegativeInfinity);
		}

		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			this.Enter(stateNameHash, layer, normalizedTime);
		}

		public void CrossFade(string stateName, float transitionDuration)
		{
			// The transition duration is ignored, so the state switches at once with no blend,
			// unlike Unity.
			this.Play(stateName);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			Layer l = this.LayerAt(layerIndex);
			// The length is fixed at one second here, whereas Unity gives the current state's real
			// length in seconds.
			return new AnimatorStateInfo
			{
				fullPath = l.fullPath,
				shortName = l.shortName,
				normalized = this.Elapsed(l),
				stateLength = 1f
			};
		}

		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}

		public void ForceStateNormalizedTime(float normalizedTime)
		{
			foreach (Layer l in this.layers)
			{
				l.baseTime = normalizedTime;
				l.enteredAt = Time.time;
			}
		}

		public void SetLookAtPosition(Vector3 lookAtPosition)
		{
		}

		public bool IsInTransition(int layerIndex)
		{
			// This stub never reports a transition, because states switch instantly, unlike Unity.
			return false;
		}
	}
}
