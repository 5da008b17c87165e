// Stand-in of the UIToolkit UI library: the toolkit (a MonoBehaviour whose sprites are its children), UI (the
// library's global settings and sound), and the frame driver that runs animations and hands scripted touches to
// the touchable under them. No atlas is read: a sprite has a blank 64x64 placeholder size until it is given one.
using System.Collections.Generic;
using UnityEngine;

public class UIToolkit : MonoBehaviour
{
	public static bool isTouchActive = true;

	public static bool status;

	public static float angleH1;

	public static float angleV1;

	public const float placeholderSize = 64f;

	// while true the toolkit leaves touches to someone else: none reaches its sprites
	public bool useOutsideTouchControl;

	public bool mybool;

	public bool UnloadThenLoadTextures = true;

	public string texturePackerConfigName;

	public float AtlasScale = 1f;

	public Material material = new Material(Shader.Find("Sprites/Default"));

	public Texture2D textureMain;

	public readonly UITextureDetails textureDetails = new UITextureDetails();

	public Vector2 textureSize
	{
		get { return this.textureMain != null ? new Vector2(this.textureMain.width, this.textureMain.height) : Vector2.zero; }
	}

	// the atlas texture named by texturePackerConfigName (else the toolkit's name), through Resources (a blank placeholder when it is not shipped)
	public void loadTextureAndPrepareForUse()
	{
		this.textureMain = Resources.Load(this.texturePackerConfigName ?? this.name, typeof(Texture2D)) as Texture2D;
	}

	public void setTextureProperties(UIToolkit other)
	{
		this.texturePackerConfigName = other.texturePackerConfigName;
		this.textureMain = other.textureMain;
		this.material = other.material;
	}

	// the texture named by texturePackerConfigName, on its own material
	public void _setTextureProperties()
	{
		this.loadTextureAndPrepareForUse();
		this.material = new Material(Shader.Find("Sprites/Default"));
		this.material.mainTexture = this.textureMain;
	}

	public void setHudTextureProperties(UIToolkit other)
	{
		this.setTextureProperties(other);
	}

	public void removeElement(UISprite sprite)
	{
		sprite.destroy();
	}

	// forgets the touches it follows, so a touch in progress fires nothing more
	public void resetFingerId()
	{
		UIDriver.Get().Forget(this);
	}

	public UISprite addSprite(string filename, float xPos = 0f, float yPos = 0f, int depth = 0)
	{
		UISprite sprite = new UISprite(this, filename, placeholderSize, placeholderSize);
		sprite.localPosition = new Vector3(xPos, -yPos, depth);
		return sprite;
	}

	public UISprite createBackground(string filename, float width, float height, int depth)
	{
		UISprite sprite = new UISprite(this, filename, width, height);
		sprite.localPosition = new Vector3(0f, 0f, depth);
		return sprite;
	}

	public UISprite createBackground(string filename, float width, float height)
	{
		return this.createBackground(filename, width, height, 0);
	}

	public UISprite createBackground(string filename, float width, float height, Color color, int depth = 0)
	{
		UISprite sprite = this.createBackground(filename, width, height, depth);
		sprite.color = color;
		return sprite;
	}
}

public class UI : MonoBehaviour
{
	public static UI instance;

	public static int scaleFactor = 1;

	public int drawDepth;

	public Camera uiCamera;

	public static UIToolkit firstToolkit
	{
		get { return Object.FindObjectOfType(typeof(UIToolkit)) as UIToolkit; }
	}

	public AudioSource audioSource;

	protected virtual void Awake()
	{
		UI.instance = this;
	}

	// the camera that shows the UI: the one on this object, or the main one
	public void SetCam()
	{
		this.uiCamera = this.GetComponent<Camera>() ?? Camera.main;
	}

	public void playSound(AudioClip clip)
	{
		if (this.audioSource == null)
		{
			this.audioSource = this.gameObject.AddComponent<AudioSource>();
		}
		this.audioSource.PlayOneShot(clip);
	}
}

// runs every frame on a GameObject of its own: animations (on real time: the game's screens animate while it is paused
// with timeScale 0), then the scripted touches
public class UIDriver : MonoBehaviour
{
	static UIDriver current;

	internal readonly List<UIObjectAnimation> animations = new List<UIObjectAnimation>();

	readonly Dictionary<int, UITouchableSprite> tracked = new Dictionary<int, UITouchableSprite>();

	readonly Dictionary<int, UIAbstractTouchableContainer> scrolling = new Dictionary<int, UIAbstractTouchableContainer>();

	internal static UIDriver Get()
	{
		if (UIDriver.current == null)
		{
			GameObject go = new GameObject("UIDriver");
			Object.DontDestroyOnLoad(go);
			UIDriver.current = go.AddComponent<UIDriver>();
		}
		return UIDriver.current;
	}

	// gone only when the whole world is reset: the library starts afresh too
	void OnDestroy()
	{
		UIToolkit.isTouchActive = true;
		UIToolkit.status = false;
		UIToolkit.angleH1 = 0f;
		UIToolkit.angleV1 = 0f;
		UI.instance = null;
	}

	void Update()
	{
		foreach (UIObjectAnimation a in this.animations.ToArray())
		{
			if (!a.Step(Time.unscaledDeltaTime))
			{
				this.animations.Remove(a);
			}
		}
		if (!UIToolkit.isTouchActive)
		{
			this.tracked.Clear();
			this.scrolling.Clear();
			return;
		}
		foreach (Touch touch in Input.touches)
		{
			Vector2 p = new Vector2(touch.position.x, Screen.height - touch.position.y);
			UITouchableSprite target;
			this.tracked.TryGetValue(touch.fingerId, out target);
			UIAbstractTouchableContainer scroll;
			if (this.scrolling.TryGetValue(touch.fingerId, out scroll))
			{
				if (touch.phase == TouchPhase.Moved)
				{
					scroll.drag(touch.deltaPosition);
				}
				else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					this.scrolling.Remove(touch.fingerId);
					scroll.endDrag();
				}
				continue;
			}
			// a touch that moves on a touchable inside a scrollable drags the scrollable instead
			scroll = target != null && touch.phase == TouchPhase.Moved ? UIDriver.ScrollableHolding(target) : null;
			if (scroll == null && target == null && touch.phase == TouchPhase.Moved)
			{
				scroll = UIDriver.ScrollableAt(p);
			}
			if (scroll != null)
			{
				if (target != null)
				{
					this.tracked.Remove(touch.fingerId);
					target.onTouchEnded(touch, p, false);
				}
				this.scrolling[touch.fingerId] = scroll;
				scroll.drag(touch.deltaPosition);
				continue;
			}
			if (touch.phase == TouchPhase.Began)
			{
				target = UIDriver.TouchableAt(p);
				if (target != null)
				{
					this.tracked[touch.fingerId] = target;
					target.onTouchBegan(touch, p);
				}
			}
			else if (target != null && (!target.shown || (target.manager != null && target.manager.useOutsideTouchControl)))
			{
				// a toolkit handed to outside touch control meanwhile (a dialog opened on the touch's begin) takes no more of it
				this.tracked.Remove(touch.fingerId);
			}
			else if (target != null && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
			{
				this.tracked.Remove(touch.fingerId);
				target.onTouchEnded(touch, p, touch.phase == TouchPhase.Ended && target.hitTest(p));
			}
			else if (target != null && touch.phase == TouchPhase.Moved)
			{
				target.onTouchMoved(touch, p, target.hitTest(p));
			}
			else if (target == null && touch.phase == TouchPhase.Moved)
			{
				UIToolkit.angleH1 = touch.deltaPosition.x;
				UIToolkit.angleV1 = touch.deltaPosition.y;
				UIToolkit.status = true;
			}
		}
	}

	internal void Forget(UIToolkit toolkit)
	{
		foreach (KeyValuePair<int, UITouchableSprite> kv in new List<KeyValuePair<int, UITouchableSprite>>(this.tracked))
		{
			if (kv.Value.manager == toolkit)
			{
				this.tracked.Remove(kv.Key);
			}
		}
	}

	static UIAbstractTouchableContainer ScrollableHolding(UIObject o)
	{
		for (UIObject p = o.parentUIObject; p != null; p = p.parentUIObject)
		{
			UIAbstractTouchableContainer c = p as UIAbstractTouchableContainer;
			if (c != null)
			{
				return c;
			}
		}
		return null;
	}

	static UIAbstractTouchableContainer ScrollableAt(Vector2 p)
	{
		foreach (UIObject o in UIObject.Live())
		{
			UIAbstractTouchableContainer c = o as UIAbstractTouchableContainer;
			if (c != null && c.shown && (c.manager == null || !c.manager.useOutsideTouchControl) && c.screenRect.Contains(p))
			{
				return c;
			}
		}
		return null;
	}

	// the front-most shown, enabled touchable whose touch area holds the point
	static UITouchableSprite TouchableAt(Vector2 p)
	{
		UITouchableSprite best = null;
		foreach (UIObject o in UIObject.Live())
		{
			UITouchableSprite t = o as UITouchableSprite;
			if (t != null && t.touchable && t.shown && t.hitTest(p) && (best == null || t.position.z < best.position.z))
			{
				best = t;
			}
		}
		return best;
	}
}
