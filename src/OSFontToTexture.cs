/*
 * Draws strings as textures built by SysFontTexture, cached per string, and places them with IMGUI
 * according to a GUIStyle's alignment. ShowText adds a cache entry the first time it sees a string
 * and starts a coroutine that calls Update every frame until it returns true. Drawing waits for
 * IsUpdated. Label skips the cache and uses GUI.Label. OnDestroy releases every cached texture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OSFontToTexture : MonoBehaviour
{
	Material material;
	private SysFontTexture _temp;
	/// <summary>
	/// Keyed by content only, so the same string shown later with another style or rect reuses the
	/// first entry's font size and width.
	/// </summary>
	private Dictionary<string, SysFontTexture> text = new Dictionary<string, SysFontTexture>();
	
	void Awake ()
	{
		material = new Material (Shader.Find ("SysFont/Unlit Transparent"));
		material.color = Color.white;
	}
	
	void ShowText (Rect rect, string content, GUIStyle style)
	{
		if (text.ContainsKey (content))
		{
			_temp = text[content];
		}
		else
		{
			// The wrap width is rect.width truncated to int. The font size comes from the style,
			// or is 24 when style is null.
			SysFontTexture sft = new SysFontTexture ();
			sft.Text = content;
			sft.FontName = "Helvetica-Bold";
			if (style != null)
			{
				sft.FontSize = style.fontSize;
			}
			else
			{
				sft.FontSize = 24;
			}
			sft.MaxWidthPixels = (int)rect.width;
			text.Add (content, sft);
			StartCoroutine (updateTexture (sft));
			
			_temp = sft;
		}
		
		// Until the coroutine's Update succeeds, nothing is drawn for this string.
		if (_temp.IsUpdated)
		{
			if (style != null)
			{
				material.color = GUI.color;
				// The texture keeps its own pixel size and is offset inside rect. For example,
				// centred with rect.x 100, rect.width 200 and a texture 80 wide, it is drawn at x
				// = 100 + 60 = 160.
				switch (style.alignment)
				{
					case TextAnchor.UpperLeft:
					{
						GUI.DrawTexture (new Rect (rect.x    				   , rect.y                        , _temp.WidthPixels, _temp.HeightPixels), _temp.Texture);
						break;
					}
					case TextAnchor.UpperCenter:
					{
						GUI.DrawTexture (new Rect (rect.x + (rect.width - _temp.WidthPixels) / 2f, rect.y                        , _temp.WidthPixels, _temp.HeightPixels), _temp.Texture);
						break;
					}
					case TextAnchor.UpperRight:
					{
						GUI.DrawTexture (new Rect (rect.x + (rect.width    - _temp.WidthPixels), rect.y                        , _temp.WidthPixels, _temp.HeightPixels), _temp.Texture);
						break;
					}
					case TextAnchor.LowerLeft:
					{
						GUI.DrawTexture (new Rect (rect.x    			   , rect.y + rect.height - _temp.HeightPixels, _temp.WidthPixels, _temp.HeightPixels), _temp.Texture);
						break;
					}
					case TextAnchor.LowerCenter:
					{
						GUI.DrawTexture (new Rect (rect.x + (rect.width - _temp.WidthPixels) / 2f, rect.y + rect.height - _temp.HeightPixels, _temp.WidthPixels, _temp.HeightPixels), _temp.Texture);
						break;
					}
					case TextAnchor.LowerRight:
					{
						GUI.DrawTexture (new Rect (rect.x + (rect.width    - _temp.WidthPixels), rect.y + rect.height - _temp.HeightPixels, _temp.WidthPixels, _temp.HeightPixels), _temp.Texture);
						break;
					}
					case TextAnchor.MiddleLeft:
					{
						GUI.DrawTexture (new Rect (rect.x    			   , rect.y + (rect.height - _temp.HeightPixels) / 2f, _temp.WidthPixels, _temp.HeightPixels), _temp.Texture);
						break;
					}
					case TextAnchor.MiddleCenter:
					{
						GUI.DrawTexture (new Rect (rect.x + (rect.width - _temp.WidthPixels) / 2f, rect.y + (rect.height - _temp.HeightPixels) / 2f, _temp.WidthPixels, _temp.HeightPixels), _temp.Texture);
						break;
					}
					case TextAnchor.MiddleRight:
					{
						GUI.DrawTexture (new Rect (rect.x + (rect.width    - _temp.WidthPixels), rect.y + (rect.height - _temp.HeightPixels) / 2f, _temp.WidthPixels, _temp.HeightPixels), _temp.Texture);
						break;
					}
				}
			}
			else
			{
				material.color = GUI.color;
				// With no style, the texture sits at rect's top-left corner.
				GUI.DrawTexture (new Rect (rect.x, rect.y, _temp.WidthPixels, _temp.HeightPixels), _temp.Texture);
			}
		}
	}
	
	public void Label (Rect rect, string content, GUIStyle style)
	{
		if (style != null)
		{
			GUI.Label (rect, content, style);
		}
		else
		{
			GUI.Label (rect, content);
		}
	}
	
	/// <summary>
	/// Each yield return 0 waits one frame. After Update succeeds, one more frame passes before the
	/// log.
	/// </summary>
	IEnumerator updateTexture (SysFontTexture _sft)
	{
		while (!_sft.Update ())
		{
			yield return 0;
		}
		yield return 0;
		
		Debug.Log ("Texture Updated");
	}
	
	public void updateWidthHeight (scrollContent content, GUIStyle style, float maxWidth)
	{
		StartCoroutine (checkWidthHeight (content, style, maxWidth));
	}
	
	IEnumerator checkWidthHeight (scrollContent content, GUIStyle style, float maxWidth)
	{
		// The message is read, changed and assigned back, so the new size holds even if LabelInfo
		// is a value type. This runs before the first yield, so it takes effect as soon as
		// StartCoroutine is called.
		LabelInfo message = content.message;
		
		message.width = maxWidth;
		message.height = style.CalcHeight (new GUIContent (message.Label), maxWidth);
		
		content.message = message;
		
		yield return 0;
	}
	
	void OnDestroy ()
	{
		foreach (KeyValuePair<string, SysFontTexture> pair in text)
		{
			pair.Value.Destroy ();
		}
	}
}
