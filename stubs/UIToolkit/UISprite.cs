// Stand-in of the UIToolkit UI library: a sprite (an image of the toolkit's atlas, by file name), the touchable
// sprite with its touch events, and the button.
using System;
using UnityEngine;

public struct UIEdgeOffsets
{
	public int top;

	public int left;

	public int bottom;

	public int right;

	public UIEdgeOffsets(int offset)
	{
		this.top = this.left = this.bottom = this.right = offset;
	}

	public UIEdgeOffsets(int top, int left, int bottom, int right)
	{
		this.top = top;
		this.left = left;
		this.bottom = bottom;
		this.right = right;
	}
}

public enum UIClippingPlane
{
	Left,
	Top,
	Right,
	Bottom
}

// where an image lies in its atlas (0..1); with no atlas read, an image covers the whole texture
public struct UIUVRect
{
	public Vector2 lowerLeftUV;

	public Vector2 uvDimensions;

	// the part of the rect left when the image, drawn at width x height, is cut back from one side
	public UIUVRect rectClippedToBounds(float width, float height, UIClippingPlane plane, Vector2 textureSize)
	{
		UIUVRect r = this;
		float fullW = this.uvDimensions.x * textureSize.x;
		float fullH = this.uvDimensions.y * textureSize.y;
		float keepW = fullW > 0f ? Mathf.Clamp01(width / fullW) : 1f;
		float keepH = fullH > 0f ? Mathf.Clamp01(height / fullH) : 1f;
		switch (plane)
		{
		case UIClippingPlane.Left:
			r.lowerLeftUV.x += this.uvDimensions.x * (1f - keepW);
			r.uvDimensions.x *= keepW;
			break;
		case UIClippingPlane.Right:
			r.uvDimensions.x *= keepW;
			break;
		case UIClippingPlane.Top:
			r.uvDimensions.y *= keepH;
			break;
		case UIClippingPlane.Bottom:
			r.lowerLeftUV.y += this.uvDimensions.y * (1f - keepH);
			r.uvDimensions.y *= keepH;
			break;
		}
		return r;
	}
}

public class UISprite : UIObject
{
	public UIToolkit manager;

	public string spriteName;

	public string Name;

	public object userData;

	public UIUVRect uvFrame = new UIUVRect { uvDimensions = Vector2.one };

	public UIUVRect uvFrameClipped;

	public UISprite(UIToolkit manager, string filename, float width, float height)
	{
		this.manager = manager;
		this.spriteName = filename;
		this.client.name = filename;
		this._width = width;
		this._height = height;
		if (manager != null)
		{
			this.client.transform.parent = manager.transform;
		}
		UIDriver.Get();
	}

	public void setSpriteImage(string filename)
	{
		// Only the name changes in this stub; UIToolkit also looks the image up in the atlas and
		// replaces uvFrame with its rect, so the drawn image changes.
		this.spriteName = filename;
	}

	public void setName(string name)
	{
		this.Name = name;
	}

	// drawn at width x height, the image cut from one side
	public void setClippedSize(float width, float height, UIClippingPlane plane)
	{
		// The plane argument is ignored and uvFrameClipped is left untouched in this stub;
		// UIToolkit also cuts the sprite's UVs back from the given side, through
		// rectClippedToBounds.
		this.setSize(width, height);
	}

	public UISpriteAnimation addSpriteAnimation(string name, float frameTime, params string[] filenames)
	{
		return new UISpriteAnimation(this, name, frameTime, filenames);
	}

	// shows frame number frame of the animation of that name that was added to this sprite
	public void setFrameImage(string animationName, int frame)
	{
		UISpriteAnimation a = UISpriteAnimation.Find(this, animationName);
		if (a != null)
		{
			a.setFrameNo(this, frame);
		}
	}
}

public class UITouchableSprite : UISprite
{
	public UIEdgeOffsets normalTouchOffsets;

	public UIEdgeOffsets highlightedTouchOffsets;

	public bool disabled;

	public bool disable;

	public bool highlighted;

	public AudioClip touchDownSound;

	public UITouchableSprite(UIToolkit manager, string filename, float width, float height) : base(manager, filename, width, height)
	{
	}

	internal bool touchable
	{
		get { return !this.disabled && !this.disable && (this.manager == null || !this.manager.useOutsideTouchControl); }
	}

	public bool hitTest(Vector2 point)
	{
		Rect r = this.screenRect;
		UIEdgeOffsets o = this.highlighted ? this.highlightedTouchOffsets : this.normalTouchOffsets;
		return point.x >= r.xMin - o.left && point.x <= r.xMax + o.right && point.y >= r.yMin - o.top && point.y <= r.yMax + o.bottom;
	}

	public virtual void onTouchBegan(Touch touch, Vector2 touchPos)
	{
		this.highlighted = true;
		if (this.touchDownSound != null && UI.instance != null)
		{
			UI.instance.playSound(this.touchDownSound);
		}
	}

	public virtual void onTouchMoved(Touch touch, Vector2 touchPos, bool inside)
	{
		this.highlighted = inside;
	}

	public virtual void onTouchEnded(Touch touch, Vector2 touchPos, bool inside)
	{
		this.highlighted = false;
	}
}

public class UIButton : UITouchableSprite
{
	public string highlightedSpriteName;

	// when set, the button shrinks to scaleFactor of buttonScale while pressed
	public bool showScaleAnim;

	public float scaleFactor = 0.9f;

	public Vector3 buttonScale = Vector3.one;

	public UITextInstance textName;

	public UITextInstance label;

	public event Action<UIButton> onTouchUpInside;

	public event Action<UIButton> onTouchDown;

	public event Action<UIButton> onTouchUp;

	public UIButton(UIToolkit manager, string filename, string highlightedFilename, float width, float height) : base(manager, filename, width, height)
	{
		// Only the name is kept in this stub, and pressing never swaps the image; UIToolkit's
		// button shows its highlighted image while highlighted.
		this.highlightedSpriteName = highlightedFilename;
	}

	public static UIButton create(string filename, string highlightedFilename, int xPos, int yPos)
	{
		return UIButton.create(UI.firstToolkit, filename, highlightedFilename, xPos, yPos);
	}

	public static UIButton create(UIToolkit manager, string filename, string highlightedFilename, int xPos = 0, int yPos = 0, int depth = 0)
	{
		UIButton button = new UIButton(manager, filename, highlightedFilename, UIToolkit.placeholderSize, UIToolkit.placeholderSize);
		button.localPosition = new Vector3(xPos, -yPos, depth);
		return button;
	}

	public override void onTouchBegan(Touch touch, Vector2 touchPos)
	{
		base.onTouchBegan(touch, touchPos);
		if (this.showScaleAnim)
		{
			this.localScale = this.buttonScale * this.scaleFactor;
		}
		if (this.onTouchDown != null)
		{
			this.onTouchDown(this);
		}
	}

	public override void onTouchEnded(Touch touch, Vector2 touchPos, bool inside)
	{
		base.onTouchEnded(touch, touchPos, inside);
		if (this.showScaleAnim)
		{
			this.localScale = this.buttonScale;
		}
		if (this.onTouchUp != null)
		{
			this.onTouchUp(this);
		}
		if (inside && this.onTouchUpInside != null)
		{
			this.onTouchUpInside(this);
		}
	}
}
