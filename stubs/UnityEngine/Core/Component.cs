// Stand-in of the Unity engine (the host): Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Component forwards every lookup and message to its owning GameObject. Behaviour.enabled
	/// calls OnEnable or OnDisable through Host only once the component has been awoken and its
	/// object is active. MonoBehaviour keeps its coroutines and pending Invoke calls in lists, and
	/// stopping a coroutine only marks the matching entries as stopped.
	/// </summary>
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return this.owner; }
		}

		public Transform transform
		{
			get { return this.owner == null ? null : this.owner.transform; }
		}

		public override string name
		{
			get { return this.owner == null ? base.name : this.owner.name; }
			set
			{
				if (this.owner != null)
				{
					this.owner.name = value;
				}
			}
		}

		public string tag
		{
			get { return this.owner.tag; }
			set { this.owner.tag = value; }
		}

		public bool CompareTag(string tag)
		{
			return this.owner.CompareTag(tag);
		}

		public Component GetComponent(Type type)
		{
			return this.owner.GetComponent(type);
		}

		public T GetComponent<T>()
		{
			return this.owner.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return this.owner.GetComponent(type);
		}

		public T GetComponentInChildren<T>()
		{
			return this.owner.GetComponentInChildren<T>();
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return this.owner.GetComponentInChildren<T>(includeInactive);
		}

		public Component GetComponentInChildren(Type type)
		{
			return this.owner.GetComponentInChildren(type);
		}

		public T GetComponentInParent<T>()
		{
			return this.owner.GetComponentInParent<T>();
		}

		public Component GetComponentInParent(Type type)
		{
			return this.owner.GetComponentInParent(type);
		}

		public T[] GetComponents<T>()
		{
			return this.owner.GetComponents<T>();
		}

		public Component[] GetComponents(Type type)
		{
			return this.owner.GetComponents(type);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return this.owner.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return this.owner.GetComponentsInChildren<T>(includeInactive);
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return this.owner.GetComponentsInChildren(type);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			return this.owner.GetComponentsInChildren(type, includeInactive);
		}

		public T[] GetComponentsInParent<T>()
		{
			return this.owner.GetComponentsInParent<T>();
		}

		public void SendMessage(string methodName)
		{
			this.owner.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			this.owner.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			this.owner.SendMessage(methodName, value, options);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			this.owner.SendMessage(methodName, options);
		}

		public void SendMessageUpwards(string methodName, object value)
		{
			this.owner.SendMessageUpwards(methodName, value);
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			this.owner.SendMessageUpwards(methodName, value, options);
		}

		public void BroadcastMessage(string methodName)
		{
			this.owner.BroadcastMessage(methodName);
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			this.owner.BroadcastMessage(methodName, parameter);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			this.owner.BroadcastMessage(methodName, parameter, options);
		}

		internal override void DestroyNow()
		{
			if (this.destroyed)
			{
				return;
			}
			if (this.owner != null)
			{
				this.owner.RemoveComponent(this);
			}
			this.destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return this.isEnabled; }
			set
			{
				if (this.isEnabled == value)
				{
					return;
				}
				this.isEnabled = value;
				if (this.owner != null && this.owner.activeInHierarchy && this.awoken)
				{
					Host.Call(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return this.isEnabled && this.owner != null && this.owner.activeInHierarchy; }
		}

		internal bool awoken;

		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> coroutines = new List<Coroutine>();

		internal List<Host.Invocation> invocations = new List<Host.Invocation>();

		internal void ResetRuntimeState()
		{
			this.coroutines = new List<Coroutine>();
			this.invocations = new List<Host.Invocation>();
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return this.StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Host.CallWithResult(this, methodName, value) as IEnumerator;
			return routine == null ? null : Host.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in this.coroutines)
			{
				if (c.routine == routine)
				{
					c.stopped = true;
				}
			}
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in this.coroutines)
			{
				if (c.methodName == methodName)
				{
					c.stopped = true;
				}
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in this.coroutines)
			{
				c.stopped = true;
			}
		}

		public void Invoke(string methodName, float time)
		{
			this.invocations.Add(new Host.Invocation(methodName, Time.time + Mathf.Max(0f, time), -1f));
		}
	}
}
