/*
 * Shows a multiplayer scoreboard with five rows of placeholder names and stats over a fading
 * background. A 60-second countdown in Update reveals the Next button, which returns to the menu's
 * join screen. The restart labels are created hidden and stay hidden.
 */
using UnityEngine;
using System.Collections;

public class ScoreMulti : MonoBehaviour {

	public UIToolkit ButtonToolkit;
	public UIToolkit TextToolkit;
	public AudioClip SoundClick;
	
	UIText text;
	UISprite scorebg;
	UISprite[] namebg;
	UITextInstance timer;
	UIButton start;
	/// <summary>
	/// Seconds left before the Next button appears.
	/// </summary>
	float timervalue=60;
	
	UITextInstance[] numbers;
	UITextInstance[] playernames;
	UITextInstance[] killstext;
	UITextInstance[] headshots;
	UITextInstance[] scores;
	
	void Start () {
		
		GameObject go = Instantiate(Resources.Load("gunkit")) as GameObject;
        go.layer = gameObject.layer;
        UIToolkit ToolKit = go.GetComponentInChildren<UIToolkit>();
        ToolKit.texturePackerConfigName = "Menu/Background";
        ToolKit.loadTextureAndPrepareForUse();
        go.transform.parent = transform;

        UISprite background = ToolKit.addSprite("Menu/Background.jpg", 0, 0, 2);
		
		StartCoroutine (fadeIn ());
		
		text = new UIText(TextToolkit, "Days_40Shad", "Days_40Shad.png");
		// Applies to every text instance that this UIText creates from here on.
		text.letterGapControl=0.9f;
		
		scorebg= ButtonToolkit.addSprite("scorebg.png",0,0);
		scorebg.positionCenter();
		namebg = new UISprite[5];
		
		numbers = new UITextInstance[5];
		playernames = new UITextInstance[5];
		killstext = new UITextInstance[5];
		headshots = new UITextInstance[5];
		scores = new UITextInstance[5];
		
		for(int i=0;i<5;i++)
		{
			namebg[i]= ButtonToolkit.addSprite("Name bar.png",0,0);
			// Each row sits just inside the board's left edge. Row i is i bar heights below the
			// first row, which starts 13.5% of the board's height down from its position.
			namebg[i].position=scorebg.position + Vector3.right*scorebg.width* 0.03f- Vector3.up* (scorebg.height*0.135f + i*namebg[i].height);
			
			numbers[i]=text.addTextInstance(string.Empty+(i+1),0,0,1f,0);
			numbers[i].parentUIObject = namebg[i];
			numbers[i].positionFromCenter(-0.1f,-0.43f);
			
			playernames[i]=text.addTextInstance("Player"+(i+1),0,0,1f,0);
			playernames[i].parentUIObject = namebg[i];
			playernames[i].positionFromCenter(-0.1f,-0.21f);
			
			
			killstext[i]=text.addTextInstance("Kills"+(i+1),0,0,1f,0);
			killstext[i].parentUIObject = namebg[i];
			killstext[i].positionFromCenter(-0.1f,0.01f);
			
			headshots[i]=text.addTextInstance("heads"+(i+1),0,0,1f,0);
			headshots[i].parentUIObject = namebg[i];
			headshots[i].positionFromCenter(-0.1f,0.18f);
			
			scores[i]=text.addTextInstance("score"+(i+1),0,0,1f,0);
			scores[i].parentUIObject = namebg[i];
			scores[i].positionFromCenter(-0.1f,0.39f);
		}
		
		
		// Two overlapping text instances: the label, and the timer placed at the label's top-left.
		// Both are hidden below.
		UITextInstance restartin = text.addTextInstance("RESTART IN 1:00",0,0,1.6f,0);
		restartin.parentUIObject = scorebg;
		restartin.positionFromBottom(0.045f);
		timer = text.addTextInstance("RESTART IN 1:00",0,0,1.6f,0);
		timer.parentUIObject = restartin;
		timer.positionFromTopLeft(0,0);
		
		restartin.hidden=true;
		timer.hidden=true;
		
		start = UIButton.create(ButtonToolkit, "Next button.png", "Next button pressed.png", 0, 0);
		start.positionFromBottomRight(0,0);
		start.Name="start";
		start.onTouchUpInside+=buttonPressed;
		start.touchDownSound=SoundClick;
		
		start.hidden=true;
		
		
	}
	
	/// <summary>
	/// Only the "start" button is created in this class. The "back" branch would send the player to
	/// the Store scene.
	/// </summary>
	void buttonPressed(UIButton sender)
	{
		if(sender.Name.Equals("back"))
		{
			SceneLoader.isStoreMenu=false;
			SceneLoader.setParameters(true,SplashType.Splash,FadingStatus.FadeIn,"Store");
		}
		else if(sender.Name.Equals("start"))
		{
			GetHeader.menuState= MenuStates.JoinScreen;
			SceneLoader.setParameters(true,SplashType.Splash,FadingStatus.FadeIn,"MenuHome");
		}
	}
	void Update()
	{
		// The countdown only runs once the timer exists and stops clamped at 0. When it
		// reaches 0, the Next button is shown.
		if(timer!=null && timervalue >0)
		{
			timervalue-=Time.deltaTime;
			if(timervalue<=0)
			{
				timervalue=0;
				start.hidden=false;
			}
		}
	}
	
	
	IEnumerator fadeOut(string loadPrefab)
	{
		float alpha =1f*0.49803922f;
		UIToolkit[] kits = gameObject.GetComponentsInChildren<UIToolkit>(true);
		while(alpha>0)
		{
			// The alpha drops by Time.deltaTime, so the fade runs over real elapsed frame time. It
			// scales with Time.timeScale.
			alpha-=Time.deltaTime;
			foreach(UIToolkit kit in kits)
			{
				var tmp1 = kit.material.GetColor("_TintColor");
				tmp1.a = alpha;
				kit.material.SetColor("_TintColor", tmp1 );
			}
			yield return null;
		}
		foreach(UIToolkit kit in kits)
		{
			DestroyImmediate(kit);
		}
		// An empty or null name skips instantiating a prefab, and this object is still destroyed.
		if(!string.IsNullOrEmpty(loadPrefab))Instantiate(Resources.Load(loadPrefab));
		DestroyImmediate(gameObject);
	}
	
	IEnumerator fadeIn()
	{
		float alpha =0f;
		UIToolkit[] kits = gameObject.GetComponentsInChildren<UIToolkit>(true);
		while(alpha<1f*0.49803922f)
		{
			// Rises by 0.3 per second. The check happens before each step, so the last frame can
			// go slightly past the limit.
			alpha+=0.3f*Time.deltaTime;
			foreach(UIToolkit kit in kits)
			{
				var tmp1 = kit.material.GetColor("_TintColor");
				tmp1.a = alpha;
				kit.material.SetColor("_TintColor", tmp1 );
			}
			yield return null;
		}
	}
}
