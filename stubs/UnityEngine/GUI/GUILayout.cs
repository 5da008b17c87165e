// Stand-in of the Unity engine (the host): automatic GUI layout, a simple flow (top-down in vertical
// groups, left-right in horizontal ones) that gives each item a rect and hands it to GUI.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GUILayoutOption
	{
		internal float width = -1f;

		internal float height = -1f;

		internal bool expandWidth;
	}

	public class GUILayout
	{
		const float Spacing = 4f;

		sealed class Group
		{
			internal bool horizontal;

			internal Rect area;

			internal float cursorX;

			internal float cursorY;

			internal float extentX;

			internal float extentY;

			internal bool isArea;

			internal bool isScroll;
		}

		static readonly List<Group> groups = new List<Group>();

		internal static void BeginFrame()
		{
			GUILayout.groups.Clear();
		}

		static Group Top()
		{
			if (GUILayout.groups.Count == 0)
			{
				Group root = new Group();
				root.area = new Rect(0f, 0f, Screen.width, Screen.height);
				root.isArea = true;
				GUILayout.groups.Add(root);
			}
			return GUILayout.groups[GUILayout.groups.Count - 1];
		}

		static Rect Place(Vector2 size, GUIStyle style, GUILayoutOption[] options)
		{
			Group g = GUILayout.Top();
			float w = size.x;
			float h = size.y;
			bool expand = !g.horizontal && style != null && style.stretchWidth;
			if (options != null)
			{
				foreach (GUILayoutOption o in options)
				{
					if (o == null)
					{
						continue;
					}
					if (o.width >= 0f)
					{
						w = o.width;
						expand = false;
					}
					if (o.height >= 0f)
					{
						h = o.height;
					}
					if (o.expandWidth)
					{
						expand = true;
					}
				}
			}
			if (expand)
			{
				w = Mathf.Max(w, g.area.width - (g.cursorX - g.area.x));
			}
			Rect r = new Rect(g.cursorX, g.cursorY, w, h);
			if (g.horizontal)
			{
				g.cursorX += w + GUILayout.Spacing;
				g.extentY = Mathf.Max(g.extentY, h);
				g.extentX = g.cursorX - g.area.x;
			}
			else
			{
				g.cursorY += h + GUILayout.Spacing;
				g.extentX = Mathf.Max(g.extentX, w);
				g.extentY = g.cursorY - g.area.y;
			}
			return r;
		}

		static Rect PlaceContent(GUIContent content, GUIStyle style, GUILayoutOption[] options)
		{
			return GUILayout.Place(style.CalcSize(content), style, options);
		}

		static void Push(bool horizontal, Rect area, bool isArea, bool isScroll)
		{
			Group g = new Group();
			g.horizontal = horizontal;
			g.area = area;
			g.cursorX = area.x;
			g.cursorY = area.y;
			g.isArea = isArea;
			g.isScroll = isScroll;
			GUILayout.groups.Add(g);
		}

		static Group Pop()
		{
			if (GUILayout.groups.Count <= 1)
			{
				Debug.LogError("GUI Error: You are pushing more GUIClips than you are popping. Make sure they are balanced.");
				return null;
			}
			Group g = GUILayout.groups[GUILayout.groups.Count - 1];
			GUILayout.groups.RemoveAt(GUILayout.groups.Count - 1);
			return g;
		}

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption { width = width };
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption { height = height };
		}

		public static GUILayoutOption ExpandWidth(bool expand)
		{
			return new GUILayoutOption { expandWidth = expand };
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
			GUI.Label(GUILayout.PlaceContent(new GUIContent(text), GUI.skin.label, options), text);
		}

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Label(GUILayout.PlaceContent(new GUIContent(text), style, options), text, style);
		}

		public static void Label(Texture image, params GUILayoutOption[] options)
		{
			GUI.Label(GUILayout.PlaceContent(new GUIContent(image), GUI.skin.label, options), image);
		}

		public static void Box(string text, params GUILayoutOption[] options)
		{
			GUI.Box(GUILayout.PlaceContent(new GUIContent(text), GUI.skin.box, options), text);
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return GUI.Button(GUILayout.PlaceContent(new GUIContent(text), GUI.skin.button, options), text);
		}

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			return GUI.Button(GUILayout.PlaceContent(new GUIContent(text), style, options), text, style);
		}

		public static bool Button(Texture image, params GUILayoutOption[] options)
		{
			return GUI.Button(GUILayout.PlaceContent(new GUIContent(image), GUI.skin.button, options), image);
		}

		public static bool RepeatButton(string text, params GUILayoutOption[] options)
		{
			return GUI.RepeatButton(GUILayout.PlaceContent(new GUIContent(text), GUI.skin.button, options), text);
		}

		public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
		{
			return GUI.Toggle(GUILayout.PlaceContent(new GUIContent(text), GUI.skin.toggle, options), value, text);
		}

		public static string TextField(string text, params GUILayoutOption[] options)
		{
			GUIStyle style = GUI.skin.textField;
			Vector2 size = style.CalcSize(new GUIContent(string.IsNullOrEmpty(text) ? " " : text));
			return GUI.TextField(GUILayout.Place(size, style, options), text, style);
		}

		public static string TextField(string text, int maxLength, params GUILayoutOption[] options)
		{
			GUIStyle style = GUI.skin.textField;
			Vector2 size = style.CalcSize(new GUIContent(string.IsNullOrEmpty(text) ? " " : text));
			return GUI.TextField(GUILayout.Place(size, style, options), text, maxLength, style);
		}

		public static void Space(float pixels)
		{
			Group g = GUILayout.Top();
			if (g.horizontal)
			{
				g.cursorX += pixels;
			}
			else
			{
				g.cursorY += pixels;
			}
		}

		public static void FlexibleSpace()
		{
		}

		public static void BeginArea(Rect screenRect)
		{
			GUI.BeginGroup(screenRect);
			GUILayout.Top();
			GUILayout.Push(false, new Rect(0f, 0f, screenRect.width, screenRect.height), true, false);
		}

		public static void EndArea()
		{
			GUILayout.Pop();
			GUI.EndGroup();
		}

		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
			Group g = GUILayout.Top();
			GUILayout.Push(true, new Rect(g.cursorX, g.cursorY, g.area.width - (g.cursorX - g.area.x), 0f), false, false);
		}

		public static void EndHorizontal()
		{
			GUILayout.EndGroup();
		}

		public static void BeginVertical(params GUILayoutOption[] options)
		{
			Group g = GUILayout.Top();
			GUILayout.Push(false, new Rect(g.cursorX, g.cursorY, g.horizontal ? 0f : g.area.width - (g.cursorX - g.area.x), 0f), false, false);
		}

		public static void EndVertical()
		{
			GUILayout.EndGroup();
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			Group g = GUILayout.Top();
			float w = g.area.width - (g.cursorX - g.area.x);
			float h = Mathf.Max(0f, g.area.height - (g.cursorY - g.area.y));
			Rect r = GUILayout.Place(new Vector2(w, h), null, options);
			GUI.BeginScrollView(r, scrollPosition, new Rect(0f, 0f, r.width, r.height));
			GUILayout.Push(false, new Rect(0f, 0f, r.width, r.height), false, true);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			GUILayout.Pop();
			GUI.EndScrollView();
		}

		static void EndGroup()
		{
			Group inner = GUILayout.Pop();
			if (inner == null)
			{
				return;
			}
			GUILayout.Place(new Vector2(inner.extentX, inner.extentY), null, null);
		}
	}
}
