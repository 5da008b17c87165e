// Stand-in of the UIToolkit UI library: UIObject, the base of everything on screen. Each one is a GameObject
// (its client) under its toolkit, with a UIElement pointing back; position is in screen pixels, x to the right,
// y negative downwards from the top-left corner, z the depth (smaller is in front).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIElement : MonoBehaviour
{
	public UIObject UIObject;
}

public class UIObject : IPositionable
{
	static readonly List<UIObject> all = new List<UIObject>();

	public GameObject client;

	protected float _width;

	protected float _height;

	bool _hidden;

	public bool gameObjectOriginInCenter;

	UIObject _parentUIObject;

	public bool autoRefreshPositionOnScaling = true;

	// a letter of a text, made for textSprites: the screen lists the text, not its letters
	public bool isLetter;

	public UIObject()
	{
		this.client = new GameObject("UIObject");
		this.client.AddComponent<UIElement>().UIObject = this;
		UIObject.all.Add(this);
	}

	public static List<UIObject> Live()
	{
		UIObject.all.RemoveAll(o => o.client == null);
		return new List<UIObject>(UIObject.all);
	}

	public Transform transform
	{
		get { return this.client.transform; }
	}

	public GameObject gameObject
	{
		get { return this.client; }
	}

	public string name
	{
		get { return this.client.name; }
		set { this.client.name = value; }
	}

	public UIObject parentUIObject
	{
		get { return this._parentUIObject; }
		set
		{
			this._parentUIObject = value;
			this.client.transform.parent = value != null ? value.client.transform : null;
		}
	}

	public virtual Vector3 position
	{
		get { return this.client.transform.position; }
		set { this.client.transform.position = value; }
	}

	public virtual Vector3 localPosition
	{
		get { return this.client.transform.localPosition; }
		set { this.client.transform.localPosition = value; }
	}

	public Vector3 eulerAngles
	{
		get { return this.client.transform.eulerAngles; }
		set { this.client.transform.eulerAngles = value; }
	}

	public virtual Vector3 localScale
	{
		get { return this.client.transform.localScale; }
		set { this.client.transform.localScale = value; }
	}

	public Vector3 scale
	{
		get { return this.localScale; }
		set { this.localScale = value; }
	}

	public virtual float width
	{
		get { return this._width * Mathf.Abs(this.client.transform.lossyScale.x); }
		set { this._width = value; }
	}

	public virtual float height
	{
		get { return this._height * Mathf.Abs(this.client.transform.lossyScale.y); }
		set { this._height = value; }
	}

	public virtual bool hidden
	{
		get { return this._hidden; }
		set { this._hidden = value; }
	}

	public virtual Color color { get; set; } = Color.white;

	public int depth
	{
		get { return (int)this.position.z; }
		set { this.localPosition = new Vector3(this.localPosition.x, this.localPosition.y, value); }
	}

	public virtual void setSize(float width, float height)
	{
		this._width = width;
		this._height = height;
	}

	public void centerize()
	{
		this.gameObjectOriginInCenter = true;
	}

	// the rect it covers on screen, top-left origin
	public Rect screenRect
	{
		get
		{
			Vector3 p = this.position;
			Vector2 o = this.originOffset;
			return new Rect(p.x - o.x, -p.y - o.y, this.width, this.height);
		}
	}

	// neither hidden itself (a letter: nor its text) nor its GameObject or its toolkit's inactive (a toolkit off
	// draws none of its sprites, wherever a layout holds them); a hidden sprite's children stay shown, as in
	// UIToolkit, where only containers and texts hide what they hold
	public bool shown
	{
		get
		{
			if (this.client == null || !this.client.activeInHierarchy)
			{
				return false;
			}
			UIObject own = this.isLetter && this._parentUIObject != null ? this._parentUIObject : this;
			UIToolkit kit = own is UISprite ? ((UISprite)own).manager : own is UITextInstance ? ((UITextInstance)own).parentText.manager : null;
			return !this._hidden && !own._hidden && (kit == null || kit.gameObject.activeInHierarchy);
		}
	}

	public Transform parent
	{
		get { return this.client.transform.parent; }
		set { this.client.transform.parent = value; }
	}

	// the position lives in the client's transform, so there is nothing cached to refresh
	public void refreshPosition()
	{
	}

	// leaves its parent at once (the parent's next child moves up), then goes at the end of the frame
	public virtual void destroy()
	{
		UIObject.all.Remove(this);
		if (this.client != null)
		{
			this.client.transform.parent = null;
			UnityEngine.Object.Destroy(this.client);
		}
	}

	// where the position lies from the top-left corner
	protected virtual Vector2 originOffset
	{
		get { return this.gameObjectOriginInCenter ? new Vector2(this.width / 2f, this.height / 2f) : Vector2.zero; }
	}

	Vector2 IPositionable.anchorOffset
	{
		get { return this.originOffset; }
	}

	public UIObjectAnimation positionTo(float duration, Vector3 target, Func<float, float> ease)
	{
		return UIObjectAnimation.Start(this, duration, UIAnimationProperty.Position, this.localPosition, target, ease);
	}

	public UIObjectAnimation positionFrom(float duration, Vector3 start, Func<float, float> ease)
	{
		return UIObjectAnimation.Start(this, duration, UIAnimationProperty.Position, start, this.localPosition, ease);
	}

	public UIObjectAnimation positionFromTo(float duration, Vector3 start, Vector3 target, Func<float, float> ease)
	{
		return UIObjectAnimation.Start(this, duration, UIAnimationProperty.Position, start, target, ease);
	}

	public UIObjectAnimation scaleTo(float duration, Vector3 target, Func<float, float> ease)
	{
		return UIObjectAnimation.Start(this, duration, UIAnimationProperty.Scale, this.localScale, target, ease);
	}

	public UIObjectAnimation scaleFrom(float duration, Vector3 start, Func<float, float> ease)
	{
		return UIObjectAnimation.Start(this, duration, UIAnimationProperty.Scale, start, this.localScale, ease);
	}

	public UIObjectAnimation scaleFromTo(float duration, Vector3 start, Vector3 target, Func<float, float> ease)
	{
		return UIObjectAnimation.Start(this, duration, UIAnimationProperty.Scale, start, target, ease);
	}

	public UIObjectAnimation eulerAnglesTo(float duration, Vector3 target, Func<float, float> ease)
	{
		return UIObjectAnimation.Start(this, duration, UIAnimationProperty.EulerAngles, this.eulerAngles, target, ease);
	}

	public UIObjectAnimation alphaTo(float duration, float target, Func<float, float> ease)
	{
		return UIObjectAnimation.Start(this, duration, UIAnimationProperty.Alpha, new Vector3(this.color.a, 0f, 0f), new Vector3(target, 0f, 0f), ease);
	}

	public UIObjectAnimation alphaFromTo(float duration, float start, float target, Func<float, float> ease)
	{
		return UIObjectAnimation.Start(this, duration, UIAnimationProperty.Alpha, new Vector3(start, 0f, 0f), new Vector3(target, 0f, 0f), ease);
	}
}
