// Stand-in of the UIToolkit UI library: animations of an object's position, scale, angles or alpha over the
// engine's frames, each frame's value eased between the start and the target.
using System;
using UnityEngine;

public enum UIAnimationProperty
{
	Position,
	Scale,
	EulerAngles,
	Alpha
}

public class UIAnimation
{
	public Action onComplete;

	public bool autoreverse;

	public bool running;

	public float duration;

	public void stop()
	{
		this.running = false;
	}
}

public class UIObjectAnimation : UIAnimation
{
	UIObject target;

	UIAnimationProperty property;

	Vector3 start;

	Vector3 end;

	Func<float, float> ease;

	float elapsed;

	internal static UIObjectAnimation Start(UIObject target, float duration, UIAnimationProperty property, Vector3 start, Vector3 end, Func<float, float> ease)
	{
		UIObjectAnimation a = new UIObjectAnimation();
		a.target = target;
		a.duration = duration;
		a.property = property;
		a.start = start;
		a.end = end;
		a.ease = ease;
		a.running = true;
		a.Apply(0f);
		UIDriver.Get().animations.Add(a);
		return a;
	}

	void Apply(float t)
	{
		float e = this.ease != null ? this.ease(t) : t;
		Vector3 v = this.start + (this.end - this.start) * e;
		switch (this.property)
		{
		case UIAnimationProperty.Position:
			this.target.localPosition = v;
			break;
		case UIAnimationProperty.Scale:
			this.target.localScale = v;
			break;
		case UIAnimationProperty.EulerAngles:
			this.target.eulerAngles = v;
			break;
		case UIAnimationProperty.Alpha:
			Color c = this.target.color;
			c.a = v.x;
			this.target.color = c;
			break;
		}
	}

	// false when done
	internal bool Step(float dt)
	{
		if (!this.running || this.target.client == null)
		{
			return false;
		}
		this.elapsed += dt;
		float t = this.duration > 0f ? Mathf.Clamp01(this.elapsed / this.duration) : 1f;
		this.Apply(t);
		if (t < 1f)
		{
			return true;
		}
		// With autoreverse, the way back plays once and then the flag is cleared, so onComplete
		// fires only after both legs. A duration of 0 jumps straight to the end.
		if (this.autoreverse)
		{
			this.autoreverse = false;
			Vector3 s = this.start;
			this.start = this.end;
			this.end = s;
			this.elapsed = 0f;
			return true;
		}
		this.running = false;
		if (this.onComplete != null)
		{
			this.onComplete();
		}
		return false;
	}
}
