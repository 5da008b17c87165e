/*
 * Builds and runs an in-game pause menu: Start blocks touches on other toolkits, draws a dimmed
 * backdrop and a device-sized frame holding four labelled buttons, then calls showpause. showpause
 * sets the shared pause flags, zeroes Time.timeScale, silences sound and music, and scales the
 * frame in. Every button press goes to buttonDown, which dispatches on the button's Name; resume
 * and settings shrink the frame with hidePause and destroy this object, while restart and main
 * menu hand off to SceneLoader. The static instance points at the live menu and is cleared in
 * OnDestroy.
 */
using UnityEngine;
using System.Collections;

public class PauseLanlerio : MonoBehaviour {

	public UIToolkit ButtonToolkit;
	public UIToolkit TextToolkit;
	public UIToolkit ButtonToolkit2;
	 public static PauseLanlerio instance = null;
	private UISprite pauseframe;
	private UISprite frame;
	private UISprite pauseframeNew;
	private UIText text;
	public AudioClip sound;
	private string[] downloadmapnames={"","Env2Scenes.unity3d","Env3Scenes.unity3d","Env4Scenes.unity3d"}; 
	private string[] names =  { "RESUME", "RESTART", "SETTINGS","MAIN MENU" };
	
	void Start()
	{
		// Set first so other scripts can reach the menu while it exists; OnDestroy resets it to
		// null.
		instance = this;
		Object[] AllToolkit = GameObject.FindObjectsOfType(typeof(UIToolkit));
		foreach(UIToolkit toolkit in AllToolkit)
		{
			// ButtonToolkit2 holds the pause buttons, so it is the only toolkit left out; RESUME
			// clears the flag again on the same set of toolkits.
			if(toolkit!=ButtonToolkit2)
			{
				toolkit.useOutsideTouchControl=true;	
			}
		}
		UISprite back=ButtonToolkit.addSprite("WindowEquip.png",0,0);
		// Four times the screen size in each direction, so the backdrop still covers the view
		// wherever it ends up after centering.
		back.setSize(4*Screen.width,4*Screen.height);
		back.color=new Color(0,0,0,0.8f);
		back.positionCenter();

		float width=Screen.width*0.6f;
		float height=Screen.height*0.6f;
		int yGap=(int)(Screen.height*0.02f);
		
		// Iphone has no body and falls through to IphoneWide; device types not listed keep the 60%
		// defaults above.
		switch(SceneLoader.Device_Type)
		{
			case DeviceResolutionType.Ipad:
			case DeviceResolutionType.IpadRetina:
				width =Screen.width*0.6f;
				height =Screen.height *0.6f;
				yGap=(int)(Screen.height*0.02f);
				break;
			case DeviceResolutionType.Iphone:

			case DeviceResolutionType.IphoneWide:

				if(Screen.width==800)
				{
					width 			=	Screen.width*0.6f;
					height 			=	Screen.height*0.75f;
				}
				else{
					width 			=	614.4f;
					height 			=	460.8f;
				}
				yGap=(int)15;
				break;
			case DeviceResolutionType.Iphone6:
				width = 720;
				height =540;
				yGap=(int)17;
				break;
			case DeviceResolutionType.Iphone6p:
				// Scales from a 1920x1080 reference: on a 1920-wide screen width stays 1036.8, and
				// on 960 it becomes 518.4.
				width = 1036.8f*(Screen.width/1920f);
				height = 777.6f*(Screen.height/1080f);
				yGap=(int)25;
				break;
		}
		
		pauseframe=ButtonToolkit.createBackground("shop_icon_bg.jpg",width,height,1);
		pauseframeNew=ButtonToolkit.createBackground("shop_icon_bg.jpg",width*0.99f,height*0.99f,-2);
		pauseframe.positionCenter();
		pauseframe.scale=new Vector3(1.0f,1.0f,1.0f);
		frame =ButtonToolkit.createBackground("WindowEquip.png",width,height,-1);
	
		frame.positionCenter();

		text=new UIText(TextToolkit,"Go_32","Go_32.png");

		UIVerticalLayout pauselayout=new UIVerticalLayout(yGap);
		pauselayout.alignMode=UIAbstractContainer.UIContainerAlignMode.Center;
		
		
		// Each button's Name is set to its label, and buttonDown matches on that string, so names
		// and the dispatch in buttonDown must change together.
		for(int i=0;i<4;i++)
		{
			UIButton swap=UIButton.create(ButtonToolkit2,"Swap button.png","Swap button.png",0,0,-2);
			swap.Name=names[i];
			swap.onTouchUpInside+=buttonDown;
			swap.touchDownSound=sound;
			
			UITextInstance text1=text.addTextInstance(names[i],0,0,1f,0);
			text1.parentUIObject=swap;
			if(SceneLoader.isLowerEndDevice)
				text1.scale=new Vector3(1.1f,1.1f,1.1f);

			text1.positionFromCenter(-0,-0);
			text1.color=GlobalScript.creamColor;
			pauselayout.addChild(swap);
			// A separator goes after the first three buttons only, giving seven children: button,
			// line, button, line, button, line, button.
			if(i<3)
			{
					UISprite line=ButtonToolkit.addSprite("Separation line of box.png",0,0);
					pauselayout.addChild(line);
			}	
		}
		// The layout is sized to its children before being parented and centered, so the centering
		// uses the final size.
		pauselayout.matchSizeToContentSize();
		pauselayout.parentUIObject=pauseframe;
		pauselayout.positionCenter();
		showpause();
	}
	
	public void buttonDown(UIButton sender)
	{
		Debug.Log("Pause toolkit preesed "+sender.Name);
		if(sender.Name.CompareTo("RESUME")==0)
		{
			// hidePause destroys this object after its animation, so the rest of this branch must
			// do its work before that.
			StartCoroutine(hidePause(false));
			Object[] AllToolkit = GameObject.FindObjectsOfType(typeof(UIToolkit));
			foreach(UIToolkit toolkit in AllToolkit)
			{
				if(toolkit!=ButtonToolkit2)
				{
					toolkit.useOutsideTouchControl=false;	
				}
			}
			FirstAnimatorScript.Game_Pause=false;
			FirstAnimatorScript.mute_Audio=false;
			Time.timeScale=1;
			if(SettingsLanlerio.isSound)
			{
				SoundController soundControl=GameObject.FindObjectOfType(typeof(SoundController))as SoundController;
				soundControl.StartSound();
			}
			if(SettingsLanlerio.isMusic)
			{
				SoundController soundControl=GameObject.FindObjectOfType(typeof(SoundController))as SoundController;
				soundControl.StartMusic();
				GameObject anima=GameObject.Find("SoundAnima");
				if(anima!=null)
				{
					AudioSource anim=anima.GetComponent<AudioSource>();
					anim.mute=false;
					anim.Stop();
				}
			}
		}
		else if(sender.Name.CompareTo("RESTART")==0)
		{
			Time.timeScale=1;
			HUD.deadCountHUD = 0;
			SceneLoader.setParameters(true,SplashType.BackGround,FadingStatus.FadeIn,"",10+GlobalScript.level);
		}
		else if(sender.Name.CompareTo("SETTINGS")==0)
		{
			StartCoroutine(hidePause(false));
			// The settings screen gets this screen's name in loadprefab.
			GameObject button=(GameObject)GameObject.Instantiate(Resources.Load("SettingsScreen"))as GameObject;
			button.GetComponent<SettingsLanlerio>().loadprefab="PauseLanlerio";
		}
		else if(sender.Name.CompareTo("MAIN MENU")==0)
		{	
			HUD.deadCountHUD = 0;
			Time.timeScale=1;
			GetHeader.menuState = MenuStates.Start;
			SceneLoader.isStoreMenu = true;
			SceneLoader.setParameters(true,SplashType.Splash,FadingStatus.FadeIn,"Store",-1);	
		}
	}
	
	public void showpause()
	{
		FirstAnimatorScript.Game_Pause=true;
		FirstAnimatorScript.mute_Audio=true;
		// With timeScale at 0, scaled-time waits stall, which is why hidePause counts real time.
		Time.timeScale=0;
			
		if(SettingsLanlerio.isSound)
		{
			SoundController soundControl=GameObject.FindObjectOfType(typeof(SoundController))as SoundController;
			soundControl.StopSound();	
		}
		if(SettingsLanlerio.isMusic)
		{
			SoundController soundControl=GameObject.FindObjectOfType(typeof(SoundController))as SoundController;
			soundControl.StopMusic();	
			// While paused, music is stopped but the SoundAnima source is started if silent;
			// resuming unmutes and stops it.
			GameObject anima=GameObject.Find("SoundAnima");
			if(anima!=null)
			{
				AudioSource anim=anima.GetComponent<AudioSource>();
				anim.mute=false;
				if(!anim.isPlaying)
					anim.Play();
			}
		}
		// Started by name, so it must match the coroutine showPause, not this method.
		StartCoroutine("showPause");
	}

	
	IEnumerator showPause()
	{
		// Grows the frame vertically from zero height to full over 0.1 seconds.
		pauseframe.scaleFromTo(0.1f,new Vector3(1.0f,0.0f,1.0f),new Vector3(1.0f,1.0f,1.0f),Easing.Exponential.easeOut);
		yield return null;
	}
	IEnumerator hidePause(bool isConfirm)
	{
		// Shrinks back to zero height, mirroring showPause.
		pauseframe.scaleTo(0.1f,new Vector3(1.0f,0.0f,1.0f),Easing.Exponential.easeOut);
		float pauseEndTime = Time.realtimeSinceStartup + 0.1f;
 		while (Time.realtimeSinceStartup < pauseEndTime)
 		{
    			yield return 0;
 		}
		Destroy(gameObject);
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	void Update()
	{
	}
}
