// Stand-in of the UIToolkit UI library: placing an object by percentages of its parent's size (or of the screen
// when it has no parent), from an edge, a corner or the centre.
using UnityEngine;

public interface IPositionable
{
	float width { get; }

	float height { get; }

	Vector3 localPosition { get; set; }

	UIObject parentUIObject { get; set; }

	Vector2 anchorOffset { get; }
}

public static class IPositionablePositioningExtensions
{
	static void place(IPositionable o, float left, float top)
	{
		UIObject parent = o.parentUIObject;
		Vector2 parentAnchor = parent != null ? ((IPositionable)parent).anchorOffset : Vector2.zero;
		Vector2 anchor = o.anchorOffset;
		// The y value is negated because the percentages count down from the top while
		// localPosition counts up. Adding each anchor offset turns the object's top-left point
		// into the place where its origin sits.
		o.localPosition = new Vector3(left + anchor.x - parentAnchor.x, -(top + anchor.y - parentAnchor.y), o.localPosition.z);
	}

	static Vector2 area(IPositionable o)
	{
		UIObject parent = o.parentUIObject;
		return parent != null ? new Vector2(parent.width, parent.height) : new Vector2(Screen.width, Screen.height);
	}

	public static void positionFromTopLeft(this IPositionable o, float percentFromTop = 0f, float percentFromLeft = 0f)
	{
		Vector2 a = area(o);
		place(o, percentFromLeft * a.x, percentFromTop * a.y);
	}

	public static void positionFromTopRight(this IPositionable o, float percentFromTop = 0f, float percentFromRight = 0f)
	{
		Vector2 a = area(o);
		place(o, a.x - o.width - percentFromRight * a.x, percentFromTop * a.y);
	}

	public static void positionFromBottomLeft(this IPositionable o, float percentFromBottom = 0f, float percentFromLeft = 0f)
	{
		Vector2 a = area(o);
		place(o, percentFromLeft * a.x, a.y - o.height - percentFromBottom * a.y);
	}

	public static void positionFromBottomRight(this IPositionable o, float percentFromBottom = 0f, float percentFromRight = 0f)
	{
		Vector2 a = area(o);
		place(o, a.x - o.width - percentFromRight * a.x, a.y - o.height - percentFromBottom * a.y);
	}

	public static void positionFromTop(this IPositionable o, float percentFromTop)
	{
		o.positionFromTop(percentFromTop, 0f);
	}

	public static void positionFromTop(this IPositionable o, float percentFromTop, float percentFromLeft)
	{
		Vector2 a = area(o);
		place(o, (a.x - o.width) / 2f + percentFromLeft * a.x, percentFromTop * a.y);
	}

	public static void positionFromBottom(this IPositionable o, float percentFromBottom)
	{
		o.positionFromBottom(percentFromBottom, 0f);
	}

	public static void positionFromBottom(this IPositionable o, float percentFromBottom, float percentFromLeft)
	{
		Vector2 a = area(o);
		place(o, (a.x - o.width) / 2f + percentFromLeft * a.x, a.y - o.height - percentFromBottom * a.y);
	}

	public static void positionFromLeft(this IPositionable o, float percentFromLeft)
	{
		o.positionFromLeft(0f, percentFromLeft);
	}

	public static void positionFromLeft(this IPositionable o, float percentFromTop, float percentFromLeft)
	{
		Vector2 a = area(o);
		place(o, percentFromLeft * a.x, (a.y - o.height) / 2f + percentFromTop * a.y);
	}

	public static void positionFromRight(this IPositionable o, float percentFromRight)
	{
		o.positionFromRight(0f, percentFromRight);
	}

	public static void positionFromRight(this IPositionable o, float percentFromTop, float percentFromRight)
	{
		Vector2 a = area(o);
		place(o, a.x - o.width - percentFromRight * a.x, (a.y - o.height) / 2f + percentFromTop * a.y);
	}

	public static void positionFromCenter(this IPositionable o, float percentFromTop, float percentFromLeft)
	{
		Vector2 a = area(o);
		place(o, (a.x - o.width) / 2f + percentFromLeft * a.x, (a.y - o.height) / 2f + percentFromTop * a.y);
	}

	public static void positionCenter(this IPositionable o)
	{
		o.positionFromCenter(0f, 0f);
	}
}
