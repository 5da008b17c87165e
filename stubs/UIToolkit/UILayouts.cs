// Stand-in of the UIToolkit UI library: containers that place their children in a row or a column (and the
// scrollable ones, whose content is moved by scrollTo).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIAbstractContainer : UIObject
{
	public enum UIContainerAlignMode
	{
		Left,
		Center,
		Right
	}

	public enum UILayoutType
	{
		Horizontal,
		Vertical
	}

	protected UILayoutType layoutType;

	protected List<UISprite> _children = new List<UISprite>();

	public UIEdgeOffsets edgeInsets;

	public UIContainerAlignMode alignMode;

	int _spacing;

	bool suspendUpdates;

	protected float contentWidth;

	protected float contentHeight;

	protected float scrollOffset;

	protected UIAbstractContainer(UILayoutType layoutType, int spacing)
	{
		this.layoutType = layoutType;
		this._spacing = spacing;
	}

	public int spacing
	{
		get { return this._spacing; }
		set
		{
			this._spacing = value;
			this.layoutChildren();
		}
	}

	public List<UISprite> Children
	{
		get { return this._children; }
	}

	public override bool hidden
	{
		get { return base.hidden; }
		set
		{
			base.hidden = value;
			foreach (UISprite child in this._children)
			{
				child.hidden = value;
			}
		}
	}

	public void addChild(params UISprite[] children)
	{
		foreach (UISprite child in children)
		{
			child.parentUIObject = this;
			this._children.Add(child);
		}
		this.layoutChildren();
	}

	public void removeChild(UISprite child, bool removeFromManager)
	{
		if (this._children.Remove(child))
		{
			child.parentUIObject = null;
			if (removeFromManager)
			{
				child.destroy();
			}
			this.layoutChildren();
		}
	}

	public void Clear()
	{
		foreach (UISprite child in this._children.ToArray())
		{
			this.removeChild(child, true);
		}
	}

	// the container's size becomes the size its children take
	public void matchSizeToContentSize()
	{
		this._width = this.contentWidth;
		this._height = this.contentHeight;
	}

	public void beginUpdates()
	{
		this.suspendUpdates = true;
	}

	public void endUpdates()
	{
		this.suspendUpdates = false;
		this.layoutChildren();
	}

	// children one after the other from the top-left inset, spacing between them; the container's size follows
	public virtual void layoutChildren()
	{
		if (this.suspendUpdates)
		{
			return;
		}
		float along = (this.layoutType == UILayoutType.Horizontal ? this.edgeInsets.left : this.edgeInsets.top) + this.scrollOffset;
		float across = 0f;
		foreach (UISprite child in this._children)
		{
			across = Mathf.Max(across, this.layoutType == UILayoutType.Horizontal ? child.height : child.width);
		}
		foreach (UISprite child in this._children)
		{
			Vector2 anchor = child.gameObjectOriginInCenter ? new Vector2(child.width / 2f, child.height / 2f) : Vector2.zero;
			if (this.layoutType == UILayoutType.Horizontal)
			{
				child.localPosition = new Vector3(along + anchor.x, -(this.edgeInsets.top + anchor.y), child.localPosition.z);
				along += child.width + this._spacing;
			}
			else
			{
				float x = this.edgeInsets.left;
				if (this.alignMode == UIContainerAlignMode.Center)
				{
					x += (across - child.width) / 2f;
				}
				else if (this.alignMode == UIContainerAlignMode.Right)
				{
					x += across - child.width;
				}
				child.localPosition = new Vector3(x + anchor.x, -(along + anchor.y), child.localPosition.z);
				along += child.height + this._spacing;
			}
		}
		along -= this.scrollOffset;
		if (this._children.Count > 0)
		{
			along -= this._spacing;
		}
		if (this.layoutType == UILayoutType.Horizontal)
		{
			this.contentWidth = along + this.edgeInsets.right;
			this.contentHeight = this.edgeInsets.top + across + this.edgeInsets.bottom;
		}
		else
		{
			this.contentWidth = this.edgeInsets.left + across + this.edgeInsets.right;
			this.contentHeight = along + this.edgeInsets.bottom;
		}
		// Scrollable containers keep the window size they were given, so their content can outgrow
		// it and be scrolled. All other containers take their content's size.
		if (!(this is UIAbstractTouchableContainer))
		{
			this.matchSizeToContentSize();
		}
	}
}

public class UIHorizontalLayout : UIAbstractContainer
{
	public UIHorizontalLayout(int spacing) : base(UILayoutType.Horizontal, spacing)
	{
	}
}

public class UIVerticalLayout : UIAbstractContainer
{
	public UIVerticalLayout(int spacing) : base(UILayoutType.Vertical, spacing)
	{
	}
}

// a container shown through a window of its own size (setSize); its content moves by scrollTo
public abstract class UIAbstractTouchableContainer : UIAbstractContainer
{
	public UIToolkit manager;

	public bool allowTouchBeganWhenMovedOver = true;

	public bool pagingEnabled;

	public float pageWidth;

	public bool isDragging;

	public event Action<UIAbstractTouchableContainer> onScrollMoved;

	public event Action<UIAbstractTouchableContainer> onScrollEnded;

	public event Action onTransformChanged;

	protected UIAbstractTouchableContainer(UIToolkit manager, UILayoutType layoutType, int spacing) : base(layoutType, spacing)
	{
		this.manager = manager;
		if (manager != null)
		{
			this.client.transform.parent = manager.transform;
		}
	}

	// the content moved by offset pixels along the axis (negative shows what lies further on)
	public void scrollTo(int offset)
	{
		this.scrollTo(offset, false);
	}

	// (at once, animated or not)
	public void scrollTo(int offset, bool animated)
	{
		this.scrollOffset = offset;
		this.layoutChildren();
		if (this.onScrollMoved != null)
		{
			this.onScrollMoved(this);
		}
		if (this.onTransformChanged != null)
		{
			this.onTransformChanged();
		}
		if (this.onScrollEnded != null)
		{
			this.onScrollEnded(this);
		}
		this.isDragging = false;
	}

	// the page number page brought into the window; the scroll ends there at once, or after the duration when animated
	public void scrollToPage(int page, bool animated, float duration, bool fromDrag)
	{
		// The offset jumps to the page at once: page 2 with a pageWidth of 300 gives -600. Only
		// onScrollEnded waits out the duration, and onScrollMoved never fires here.
		this.scrollOffset = -page * this.pageWidth;
		this.layoutChildren();
		UIDriver.Get().StartCoroutine(this.endScroll(animated ? duration : 0f));
	}

	IEnumerator endScroll(float duration)
	{
		yield return new WaitForSecondsRealtime(duration);
		if (this.onScrollEnded != null)
		{
			this.onScrollEnded(this);
		}
	}

	// a finger moved by delta (screen pixels, y up): the content follows it along the axis, kept within the window
	internal void drag(Vector2 delta)
	{
		this.isDragging = true;
		float along = this.layoutType == UILayoutType.Horizontal ? delta.x : -delta.y;
		this.scrollOffset = this.clampOffset(this.scrollOffset + along);
		this.layoutChildren();
		if (this.onScrollMoved != null)
		{
			this.onScrollMoved(this);
		}
		if (this.onTransformChanged != null)
		{
			this.onTransformChanged();
		}
	}

	// the finger lifted: with paging the content settles on the nearest page
	internal void endDrag()
	{
		this.isDragging = false;
		if (this.pagingEnabled && this.pageWidth > 0f)
		{
			this.scrollOffset = this.clampOffset(Mathf.Round(this.scrollOffset / this.pageWidth) * this.pageWidth);
			this.layoutChildren();
		}
		if (this.onScrollEnded != null)
		{
			this.onScrollEnded(this);
		}
	}

	float clampOffset(float offset)
	{
		float content = this.layoutType == UILayoutType.Horizontal ? this.contentWidth : this.contentHeight;
		float window = this.layoutType == UILayoutType.Horizontal ? this._width : this._height;
		return Mathf.Clamp(offset, Mathf.Min(0f, window - content), 0f);
	}

	public int getCurrentPage()
	{
		return this.pageWidth > 0f ? Mathf.RoundToInt(-this.scrollOffset / this.pageWidth) : 0;
	}

	public void setDraggingFocefuly()
	{
		this.isDragging = true;
	}
}

public class UIScrollableVerticalLayout : UIAbstractTouchableContainer
{
	public UIScrollableVerticalLayout(int spacing) : base(null, UILayoutType.Vertical, spacing)
	{
	}

	public UIScrollableVerticalLayout(UIToolkit manager, int spacing) : base(manager, UILayoutType.Vertical, spacing)
	{
	}
}

public class UIScrollableHorizontalLayout : UIAbstractTouchableContainer
{
	public UIScrollableHorizontalLayout(int spacing) : base(null, UILayoutType.Horizontal, spacing)
	{
	}

	public UIScrollableHorizontalLayout(UIToolkit manager, int spacing) : base(manager, UILayoutType.Horizontal, spacing)
	{
	}
}

public class UICircularScrollableHorizontalLayout : UIScrollableHorizontalLayout
{
	public UICircularScrollableHorizontalLayout(int spacing) : base(spacing)
	{
	}
}
