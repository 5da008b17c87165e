// Stand-in of the UIToolkit UI library: the progress bar (a sprite shown to a fraction of its width), the
// slider, the swipe detector, the flip-book sprite animation and the texture details of the atlas.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The progress bar and the slider clamp their value to 0–1. The bar changes its width only while
/// resizeTextureOnChange is set, using the full width given to setOriginalWidth. The slider moves
/// its knob and turns the touch position within its screen rect into a value. The swipe detector
/// compares where a touch ends with where it began.
/// </summary>
public class UIProgressBar : UISprite
{
	float _value;

	public bool rightToLeft;

	public bool resizeTextureOnChange;

	float originalWidth;

	public UIProgressBar(UIToolkit manager, string filename, bool rightToLeft) : base(manager, filename, UIToolkit.placeholderSize, UIToolkit.placeholderSize)
	{
		this.rightToLeft = rightToLeft;
	}

	public static UIProgressBar create(UIToolkit manager, string barFilename)
	{
		return UIProgressBar.create(manager, barFilename, 0, 0, false, 0);
	}

	public static UIProgressBar create(UIToolkit manager, string barFilename, float xPos, float yPos)
	{
		return UIProgressBar.create(manager, barFilename, xPos, yPos, false, 0);
	}

	public static UIProgressBar create(UIToolkit manager, string barFilename, float xPos, float yPos, bool rightToLeft, int depth)
	{
		UIProgressBar bar = new UIProgressBar(manager, barFilename, rightToLeft);
		bar.localPosition = new Vector3(xPos, -yPos, depth);
		return bar;
	}

	// the full width, the one value 1 shows
	public void setOriginalWidth(float width)
	{
		this.originalWidth = width;
	}

	public float value
	{
		get { return this._value; }
		set
		{
			this._value = Mathf.Clamp01(value);
			if (this.resizeTextureOnChange)
			{
				this._width = this.originalWidth * this._value;
			}
		}
	}
}

public enum UISliderLayout
{
	Horizontal,
	Vertical
}

public class UISlider : UITouchableSprite
{
	float _value;

	public UISliderLayout layout;

	// when set, onChange fires while the knob is dragged; otherwise only when the touch ends
	public bool continuous;

	public UISprite sliderKnob;

	public event Action<UISlider, float> onChange;

	public UISlider(UIToolkit manager, string barFilename, UISliderLayout layout) : base(manager, barFilename, UIToolkit.placeholderSize * 4f, UIToolkit.placeholderSize)
	{
		this.layout = layout;
	}

	public static UISlider create(UIToolkit manager, string knobFilename, string trackFilename, int xPos, int yPos, UISliderLayout layout, int depth, bool knobInFront)
	{
		UISlider slider = new UISlider(manager, trackFilename, layout);
		slider.localPosition = new Vector3(xPos, -yPos, depth);
		slider.sliderKnob = new UISprite(manager, knobFilename, UIToolkit.placeholderSize, UIToolkit.placeholderSize);
		slider.sliderKnob.parentUIObject = slider;
		return slider;
	}

	public float value
	{
		get { return this._value; }
		set
		{
			this._value = Mathf.Clamp01(value);
			this.sliderKnob.localPosition = this.layout == UISliderLayout.Horizontal ? new Vector3(this._value * this._width, 0f, this.sliderKnob.localPosition.z) : new Vector3(0f, -this._value * this._height, this.sliderKnob.localPosition.z);
		}
	}

	void follow(Touch touch)
	{
		Rect r = this.screenRect;
		float y = Screen.height - touch.position.y;
		this.value = this.layout == UISliderLayout.Horizontal ? (touch.position.x - r.xMin) / r.width : (y - r.yMin) / r.height;
		if (this.onChange != null && (this.continuous || touch.phase == TouchPhase.Ended))
		{
			this.onChange(this, this._value);
		}
	}

	public override void onTouchBegan(Touch touch, Vector2 touchPos)
	{
		base.onTouchBegan(touch, touchPos);
		this.follow(touch);
	}

	public override void onTouchMoved(Touch touch, Vector2 touchPos, bool inside)
	{
		base.onTouchMoved(touch, touchPos, inside);
		this.follow(touch);
	}

	public override void onTouchEnded(Touch touch, Vector2 touchPos, bool inside)
	{
		base.onTouchEnded(touch, touchPos, inside);
		this.follow(touch);
	}
}

// a named list of images a sprite can show one at a time
public class UISpriteAnimation
{
	static readonly List<UISpriteAnimation> all = new List<UISpriteAnimation>();

	UISprite owner;

	public string name;

	public float frameTime;

	public string[] frames;

	public UISpriteAnimation(UISprite owner, string name, float frameTime, string[] frames)
	{
		this.owner = owner;
		this.name = name;
		this.frameTime = frameTime;
		this.frames = frames;
		UISpriteAnimation.all.RemoveAll(a => a.owner.client == null || (a.owner == owner && a.name == name));
		UISpriteAnimation.all.Add(this);
	}

	internal static UISpriteAnimation Find(UISprite owner, string name)
	{
		return UISpriteAnimation.all.Find(a => a.owner == owner && a.name == name);
	}

	public void setFrameNo(UISprite sprite, int frame)
	{
		sprite.setSpriteImage(this.frames[frame % this.frames.Length]);
	}
}

public enum SwipeDirection
{
	Left,
	Right,
	Up,
	Down
}

// fires onSwipe when a touch that began in its rect travels at least minimumDistance along the allowed axis
public class UISwipeDetector : UITouchableSprite
{
	public enum SwipeType
	{
		horizontal,
		vertical,
		both
	}

	public SwipeType swipesToDetect;

	public int minimumDistance = 40;

	Vector2 began;

	public event Action<UISwipeDetector, SwipeDirection> onSwipe;

	public UISwipeDetector(UIToolkit manager, Rect frame, SwipeType swipesToDetect) : base(manager, "swipe", frame.width, frame.height)
	{
		this.swipesToDetect = swipesToDetect;
		this.localPosition = new Vector3(frame.x, -frame.y, 0f);
	}

	public static UISwipeDetector create(UIToolkit manager, Rect frame, SwipeType swipesToDetect)
	{
		return new UISwipeDetector(manager, frame, swipesToDetect);
	}

	public static UISwipeDetector create(Rect frame, int depth)
	{
		UISwipeDetector d = new UISwipeDetector(null, frame, SwipeType.horizontal);
		d.depth = depth;
		return d;
	}

	public override void onTouchBegan(Touch touch, Vector2 touchPos)
	{
		base.onTouchBegan(touch, touchPos);
		this.began = touch.position;
	}

	public override void onTouchEnded(Touch touch, Vector2 touchPos, bool inside)
	{
		base.onTouchEnded(touch, touchPos, inside);
		Vector2 d = touch.position - this.began;
		if (this.onSwipe == null)
		{
			return;
		}
		if (this.swipesToDetect != SwipeType.vertical && Mathf.Abs(d.x) >= this.minimumDistance && Mathf.Abs(d.x) >= Mathf.Abs(d.y))
		{
			this.onSwipe(this, d.x < 0f ? SwipeDirection.Left : SwipeDirection.Right);
		}
		else if (this.swipesToDetect != SwipeType.horizontal && Mathf.Abs(d.y) >= this.minimumDistance)
		{
			this.onSwipe(this, d.y > 0f ? SwipeDirection.Up : SwipeDirection.Down);
		}
	}
}

public struct UITextureUVRect
{
	public Vector2 lowerLeftUV;

	public Vector2 uvDimensions;
}

public struct UITextureInfo
{
	public Rect frame;

	public UITextureUVRect uvRect;
}

// No atlas is read: any image name has the size an added sprite gets, over the whole texture.
public class UITextureDetails : Dictionary<string, UITextureInfo>
{
	public new UITextureInfo this[string name]
	{
		get { return new UITextureInfo { frame = new Rect(0f, 0f, UIToolkit.placeholderSize, UIToolkit.placeholderSize), uvRect = new UITextureUVRect { uvDimensions = Vector2.one } }; }
	}
}
