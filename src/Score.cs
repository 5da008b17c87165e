/*
 * Builds and runs the end-of-level result screen, and nothing appears until setValues is called,
 * because Start is empty. setValues lays out the panel and starts coroutines that count up the
 * score and cash, light each earned medal in turn and then reveal the navigation buttons. In the
 * same call it writes medal counts, star totals, milestone rewards and the best score to
 * AppPrefsNew and GlobalScript, then saves. Button touches come back through buttonPressed, which
 * picks the next scene from the outcome and GlobalScript.level.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Score : MonoBehaviour
{
	private bool isWin = true;
	
	public UIToolkit ButtonToolkit;
	public UIToolkit TextToolkit;
	
	private UIButton back;
	private UIButton buy;
	private UIButton start;
	private UIButton menu;
	
	private UISprite recomm;
	private UISprite frame;
	private UISprite uppernet;
	private UISprite lowernet;
	private UISprite contents;
	
	private UIText text1;
	private UIText text2;
	private UIText text42;
	
	private UITextInstance scoredigit;
	private UITextInstance cashdigit;
	private UITextInstance rewarddigit;
	
	public AudioClip sound;
	
	private int score;
	private int cash;
	private int coin;
	private int grenade;
	
	/// <summary>
	/// Overwritten by setValues. It holds seconds of play and is compared against the 300 and 180
	/// second medal limits.
	/// </summary>
	private float gameplaytime=200;//sec
	/// <summary>
	/// Seconds between one medal effect and the next, and also the length of each medal's shrink
	/// animation. The delay before the buttons are shown is built from it too.
	/// </summary>
	private float effecttime=0.5f;//sec
	
	public AudioClip medalsound;
	
	
	void Start()
	{
	}

	/// <summary>
	/// Call once per screen. The counters animate the score and cash values passed in, while the
	/// medal bonus is added to those same locals later in this method. So the saved and credited
	/// amounts include the bonus, but the animated numbers do not. coin1 and grenade1 are not read.
	/// </summary>
	public void setValues(bool isWin, int score, int cash, int coin1, int grenade1, float gametime)
	{
		GameObject go = Instantiate(Resources.Load("gunkit")) as GameObject;
        go.layer = gameObject.layer;
        UIToolkit ToolKit = go.GetComponentInChildren<UIToolkit>();
        // The texture config path depends on the device suffix, so each device family loads its
        // own background atlas.
        ToolKit.texturePackerConfigName = "Menu" + SceneLoader.DEVICEFACTOR + "/Background";
        ToolKit.loadTextureAndPrepareForUse();
        go.transform.parent = transform;

        UISprite background = ToolKit.addSprite("Background.jpg", 0, 0, 2);
		
		// fadeIn gathers its toolkits before its first yield, so it only fades toolkits that are
		// already under this object at this point, such as the one just parented.
		StartCoroutine (fadeIn ());
		
		
		this.isWin=isWin;
		this.score=score;
		this.cash=0;
		this.coin=0;
		this.gameplaytime = gametime;
		this.grenade=grenade;
		
		text1 = new UIText(TextToolkit, "Days_24", "Days_24.png");
		text2 = new UIText(TextToolkit, "Days_32S", "Days_32S.png");
		text42 = new UIText(TextToolkit, "Days_42", "Days_42.png");

		frame=ButtonToolkit.addSprite("Border lining with lower panel.png",0,0);
		frame.positionCenter();

		recomm=ButtonToolkit.addSprite("Reccommendation.png",0,0);
		recomm.parentUIObject=frame;
		recomm.positionFromTopLeft(0.017f,0.016f);
		recomm.hidden=true;
		UITextInstance textRecomm= text42.addTextInstance("YOU WON",0,0,1,0,Color.white);
		textRecomm.parentUIObject=recomm;
		// The larger iPad layouts need the banner text moved further left than other devices do.
		if(SceneLoader.DEVICEFACTOR.Equals("_ipad2") || SceneLoader.DEVICEFACTOR.Equals("_ipad3")){
		textRecomm.positionFromCenter(-0.15f,0);
		}else{
			textRecomm.positionFromCenter(-0.1f,0);
		}  
        // The same text instance is reused and only its string changes for a loss.
        if(!isWin)
			textRecomm.text="YOU FAILED";
		float factor=1f;
		float factor2=1f;
		// On the listed iPhone suffixes, factor shrinks the vertical offsets of the stat rows.
		// factor2 stays at 1 and is used only as the text scale.
		if(SceneLoader.DEVICEFACTOR=="_iphone5" || SceneLoader.DEVICEFACTOR== "_iphone4" || SceneLoader.DEVICEFACTOR=="_iphone6" || SceneLoader.DEVICEFACTOR=="_iphone6p"){
			factor=0.88f;
		}
		UITextInstance text22= text2.addTextInstance("SCORE",0,0,factor2,0);
		text22.parentUIObject=frame;
		text22.alignMode = UITextAlignMode.Center;
		text22.positionFromTopLeft(0.255f,0.12f);

		scoredigit= text1.addTextInstance ("0", 0, 0,factor2,0);
		scoredigit.parentUIObject=text22;
		scoredigit.alignMode = UITextAlignMode.Center;
		scoredigit.positionFromTop(3.5f*factor);
		// The counter runs from 0 to the score over 1.5 seconds and has no dollar prefix.
		StartCoroutine(scoreAnim(scoredigit,scoredigit.position,0,score,1.5f,false));
		
		UITextInstance text23= text2.addTextInstance("CASH",0,0,factor2,0);
		text23.parentUIObject=frame;
		text23.alignMode = UITextAlignMode.Center;
		text23.positionFromTop(0.255f);

		UISprite cashIcon= ButtonToolkit.addSprite("Cash icon.png",0,0);
		cashIcon.parentUIObject=text23;
		cashIcon.positionFromTop(3.5f*factor,-0.6f);

		cashdigit= text1.addTextInstance ("0", 0, 0,factor2,0);
		cashdigit.parentUIObject=text23;
		cashdigit.alignMode = UITextAlignMode.Center;
		cashdigit.positionFromTop(3.5f*factor,0.1f);
		StartCoroutine(scoreAnim(cashdigit,cashdigit.position,0,cash,1.5f,false));
		
		UITextInstance text24= text2.addTextInstance("REWARD",0,0,factor2,0);
		text24.parentUIObject=frame;
		text24.alignMode = UITextAlignMode.Center;
		text24.positionFromTopRight(0.255f,0.1f*factor);

		UISprite coinIcon= ButtonToolkit.addSprite("Coin icon.png",0,0);
		coinIcon.parentUIObject=text24;
		coinIcon.positionFromTop(3.6f*factor,-0.6f);

		UISprite granedeIcon= ButtonToolkit.addSprite("Grenade icon.png",0,0);
		granedeIcon.parentUIObject=text24;
		granedeIcon.positionFromTop(3.3f*factor,0.25f);

		// A fixed separator placed between the coin and grenade counts.
		rewarddigit = text2.addTextInstance("  +  ",0,0,factor2,0);
		rewarddigit.parentUIObject = text24;
		rewarddigit.alignMode = UITextAlignMode.Center;
		rewarddigit.positionFromTop(3.3f*factor);

		// Shows the coin field, which was set to 0 above. It is rewritten to "x1" only if a coin
		// milestone is reached further down.
		UITextInstance text25= text1.addTextInstance("x"+coin,0,0,factor2,0);
		text25.parentUIObject=text24;
		text25.alignMode = UITextAlignMode.Center;
		text25.positionFromTop(3.5f*factor,-0.3f);

		UITextInstance text26 = text1.addTextInstance("x"+grenade,0,0,factor2,0);
		text26.parentUIObject=text24;
		text26.alignMode = UITextAlignMode.Center;
		text26.positionFromTop(3.5f*factor,0.55f);
		
		
		
		
		
		
		
		back = UIButton.create(ButtonToolkit, "Retry button.png", "Retry button pressed.png", 0, 0);
		back.parentUIObject=frame;
		back.positionFromBottomLeft(0.8f/25f,0.4f/25f);
		back.Name="retry";
		back.onTouchUpInside+=buttonPressed;
		back.touchDownSound=sound;
		
		start = UIButton.create(ButtonToolkit, "Next button.png", "Next button pressed.png", 0, 0);
		start.parentUIObject=frame;
		start.positionFromBottomRight(0.8f/25f,0.4f/25f);
		start.Name="start";
		start.onTouchUpInside+=buttonPressed;
		start.touchDownSound=sound;
		
		// Retry, Next and Menu stay hidden until showButtons runs after the medal effects. The fb
		// button is visible straight away.
		back.hidden=true;
		start.hidden=true;
		
		
		menu = UIButton.create(ButtonToolkit, "Menu button.png", "Menu button pressed.png", 0, 0);
		menu.parentUIObject=frame;
		menu.positionFromBottom(0.8f/25f);
		menu.Name="menu";
		menu.onTouchUpInside+=buttonPressed;
		menu.touchDownSound=sound;
		menu.hidden=true;	
		
		UIButton fb = UIButton.create(ButtonToolkit, "fb button.png", "fb button pressed.png", 0, 0);
		fb.parentUIObject = frame;
		fb.positionFromTopRight(0.5f,0.03f);
		fb.Name="fb";
		fb.onTouchUpInside+=buttonPressed;
		fb.touchDownSound=sound;
		
		
		
		int medals=0;
		
		// Vertical offset of the medal row. Only iPads use a different value; the iPhone4 branch
		// sets the same value as the default.
		float xpos=0.18f;
		if(SceneLoader.DEVICEFACTOR.Equals("_ipad2") || SceneLoader.DEVICEFACTOR.Equals("_ipad3")){
			xpos=0.183f;
		}else if(SceneLoader.DEVICEFACTOR.Equals("_iphone4")){
			xpos=0.18f;
		}
		
		UISprite star1 = ButtonToolkit.addSprite("Medal0.png",0,0);
		star1.parentUIObject=frame;
		star1.positionFromBottomLeft(xpos,0.15f);
		// The first medal needs only a win. The second also needs 300 seconds or less, and the
		// third 180 seconds or less, so a loss always earns 0 medals.
		if(isWin)
		{
			StartCoroutine(startEffect(star1, 1.0f));
			medals++;
		}
		
		
		UISprite star2 = ButtonToolkit.addSprite("Medal0.png",0,0);
		star2.parentUIObject=frame;
		star2.positionFromBottom(xpos);
		if(this.gameplaytime<=300 && isWin){
			StartCoroutine(startEffect(star2, 1.0f+effecttime));
			medals++;
		}
		
		
		UISprite star3 = ButtonToolkit.addSprite("Medal0.png",0,0);
		star3.parentUIObject=frame;
		star3.positionFromBottomRight(xpos,0.15f);
		if(this.gameplaytime<=180 && isWin){
			StartCoroutine(startEffect(star3, 1.0f+2*effecttime));
			medals++;
		}
		// Example: with 3 medals the delay is 3 × 0.5 + 1.5 = 3.0 s. The third medal starts at 2.0
		// s and its 0.5 s scale ends at 2.5 s, so the buttons appear after every effect has
		// finished.
		StartCoroutine(showButtons(medals*effecttime+1.5f));
		
		UITextInstance victory = text1.addTextInstance("Victory",0,0,1,0);
		victory.alignMode=UITextAlignMode.Center;
		victory.parentUIObject=star1;
		victory.positionFromBottom(-0.36f);
		
		UITextInstance Survive = text1.addTextInstance("Time 5:00",0,0,1,0);
		Survive.alignMode=UITextAlignMode.Center;
		Survive.parentUIObject=star2;
		Survive.positionFromBottom(-0.33f);
		
		UITextInstance Escape = text1.addTextInstance("Time 3:00",0,0,1,0);
		Escape.alignMode=UITextAlignMode.Center;
		Escape.parentUIObject=star3;
		Escape.positionFromBottom(-0.33f);
		
		
		// The stored value is the best medal count for this player and level, and it defaults to
		// 0.
		int prevmedals = AppPrefsNew.GetInt(GlobalScript.playerId+"*"+GlobalScript.level,0);
		
		// Each medal beyond the first adds 500 score and 50 cash. Example: 3 medals give +1000
		// score and +50 × 2 = +100 cash.
		if(medals > 1)
		{
			score+=(medals-1)*500;
			cash+=(medals-1)*50;
		}
		
		// Totals change only when the best medal count improves, and only by the gain. Example:
		// prev 1, now 3 adds 2 to both the per-environment total and the overall total, so
		// replaying a level never counts its medals twice.
		if(medals > prevmedals)
		{
			AppPrefsNew.SetInt(GlobalScript.playerId+"*"+GlobalScript.level,medals);
			int totalstars = AppPrefsNew.GetInt(GlobalScript.playerId+"G"+ImgRot.environment,0);
			AppPrefsNew.SetInt(GlobalScript.playerId+"G"+ImgRot.environment, totalstars - prevmedals + medals);
			
			int totalstarsAll = AppPrefsNew.GetInt(GlobalScript.playerId+"Y", 0);
			AppPrefsNew.SetInt(GlobalScript.playerId+"Y", totalstarsAll - prevmedals + medals);
			totalstarsAll = totalstarsAll - prevmedals + medals;
			
			int currentTotalStars = AppPrefsNew.GetInt(GlobalScript.playerId+"CurrentTotalStars",0);
			int currentGrenadeStars = AppPrefsNew.GetInt(GlobalScript.playerId+"CurrentGrenadeStars",0);
			
			// Milestones advance by a fixed 6 stars for a coin and 5 stars for grenades. Each call
			// can pass at most one of each, even if the total jumps past more.
			if(totalstarsAll >= currentTotalStars+6)
			{
				AppPrefsNew.SetInt(GlobalScript.playerId+"CurrentTotalStars",currentTotalStars+6);
				coin=1;
				text25.text="x1";
			}
			// grenade ends as 2 if the grenade milestone is reached, otherwise 0.
			grenade = medals - prevmedals;
			if(totalstarsAll >= currentGrenadeStars+5)
			{
				grenade=2;
				AppPrefsNew.SetInt(GlobalScript.playerId+"CurrentGrenadeStars",currentGrenadeStars+5);
			}
			else
			{
				grenade=0;
			}
			text26.text="x"+grenade;
		}
		
		
		//BEST SCORE
		int prevscr = AppPrefsNew.GetInt(GlobalScript.playerId+"BestScore"+GlobalScript.level,0);
		int totalscr = AppPrefsNew.GetInt(GlobalScript.playerId+"TotalScore",0);
		if(score>prevscr)
		{
			// This is the same as adding score − prevscr. Example: best 800, new 1200 adds 400 to
			// the total, so the total score is the sum of per-level bests.
			totalscr-=(prevscr-score);
			AppPrefsNew.SetInt(GlobalScript.playerId+"TotalScore", totalscr);
			AppPrefsNew.SetInt(GlobalScript.playerId+"BestScore"+GlobalScript.level,score);
		}
		
		// These are the bonus-adjusted cash and the milestone coin and grenade values, credited to
		// the global wallet before saving.
		GlobalScript.Cash+=cash;
		GlobalScript.Coin+=coin;
		GlobalScript.grenades+=grenade;
		
		GlobalScript.savedata();
		
		AppPrefsNew.SetInt(GlobalScript.playerId+"PT",1);
	}
	
	/// <summary>
	/// Waits in real time, so the delay still runs out while Time.timeScale is 0.
	/// </summary>
	IEnumerator showButtons(float delayTime)
	{
		float pauseEndTime = Time.realtimeSinceStartup + delayTime;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		back.hidden=false;
		start.hidden=false;
		menu.hidden=false;
	}
	
	/// <summary>
	/// Waits in real time, like showButtons, and then sets timeScale to 1 so that anything
	/// time-scaled runs from here on.
	/// </summary>
	IEnumerator startEffect(UISprite star, float delayTime)
	{
		float pauseEndTime = Time.realtimeSinceStartup + delayTime;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		
		Time.timeScale=1f;
		UISprite glowstar = ButtonToolkit.addSprite("Medal.png",0,0);
		glowstar.parentUIObject=star;
		glowstar.positionCenter();
		// On screens 2048 or 1920 pixels wide, the prefab variant with the "x2" suffix is loaded.
		GameObject firework = Instantiate(Resources.Load("Fireworks"+(Screen.width==2048 || Screen.width==1920?"x2":string.Empty))) as GameObject;
		firework.layer = gameObject.layer;
		// Offsets the fireworks by half the sprite's width to the right and half its height down
		// from the sprite's position, then by −4 on z.
		firework.transform.position = glowstar.position+Vector3.right*glowstar.width/ 2f  - Vector3.up*glowstar.height/ 2f ;
		firework.transform.position += new Vector3(0,0,-4);
		if(medalsound)
		{
			// UI.instance is looked up lazily if nothing has set it yet.
			if(UI.instance==null) UI.instance=FindObjectOfType(typeof(UI)) as UI;
			UI.instance.playSound(medalsound);
		}
		
		// The glow starts at 1.2× size and eases down to normal size over effecttime.
		glowstar.scaleFromTo(effecttime,new Vector3(1.2f,1.2f,1f),new Vector3(1f,1f,1f),Easing.Exponential.easeIn);
	}
	
	/// <summary>
	/// Dispatches on the button's Name. The names "start", "retry" and "menu" are handled, and any
	/// other name does nothing.
	/// </summary>
	public void buttonPressed(UIButton sender)
	{
		if( sender.Name == "start" )
		{
			if(isWin)
			{
				// After winning any of these four levels, the game returns to the home menu
				// instead of moving to another level.
				if(GlobalScript.level==30 || GlobalScript.level==60 || GlobalScript.level==85 || GlobalScript.level==109 )
				{
					GetHeader.menuState=MenuStates.Start;
					SceneLoader.setParameters(true,SplashType.Splash,FadingStatus.FadeIn,"MenuHome");
				}
				else
				{
					GlobalScript.level++;
					// Example: winning level 2 makes the level 3, which is below 4, so scene 13
					// loads directly. Winning level 4 makes it 5, which is not in the list, so the
					// recommendation menu opens first.
					if(GlobalScript.level<4 || GlobalScript.level==6 || GlobalScript.level==10 || GlobalScript.level==14 || GlobalScript.level==18 || GlobalScript.level==22)
					{
						SceneLoader.setParameters(true, SplashType.BackGround, FadingStatus.FadeIn, string.Empty,10+GlobalScript.level);
					}
					else
					{
						GetHeader.menuState=MenuStates.Recommedation;
						SceneLoader.setParameters(true,SplashType.Splash,FadingStatus.FadeIn,"MenuHome");
					}
				}
			}
			else
			{
				GetHeader.menuState=MenuStates.MissionScreen;
				SceneLoader.setParameters(true,SplashType.Splash,FadingStatus.FadeIn,"MenuHome");
			}
		}
		if( sender.Name == "retry" )
		{
			GetHeader.menuState=MenuStates.Start;
			// Reloads the current level's scene, 10 + level, without changing the level.
			SceneLoader.setParameters(true, SplashType.BackGround, FadingStatus.FadeIn, string.Empty,10+GlobalScript.level);
		}
		
		if( sender.Name == "menu" )
		{
			GetHeader.menuState=MenuStates.Start;
			SceneLoader.setParameters(true,SplashType.Splash,FadingStatus.FadeIn,"MenuHome");
		}
	}
	
	/// <summary>
	/// The alpha step is per frame, so the fade length depends on the frame rate. After the fade,
	/// the toolkits are destroyed, the prefab is instantiated and this object is removed.
	/// </summary>
	IEnumerator fadeOut(string loadPrefab)
	{
		float alpha =1f*0.49803922f;
		UIToolkit[] kits = gameObject.GetComponentsInChildren<UIToolkit>(true);
		while(alpha>0)
		{
			alpha-=0.02f*SceneLoader.fadingSpeed;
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
		Instantiate(Resources.Load(loadPrefab));
		DestroyImmediate(gameObject);
	}
	
	IEnumerator fadeIn()
	{
		float alpha =0f;
		UIToolkit[] kits = gameObject.GetComponentsInChildren<UIToolkit>(true);
		// The check happens before each increment, so the final alpha can go past the limit by up
		// to one step.
		while(alpha<1f*0.49803922f)
		{
			alpha+=0.02f*SceneLoader.fadingSpeed;
			foreach(UIToolkit kit in kits)
			{
				var tmp1 = kit.material.GetColor("_TintColor");
				tmp1.a = alpha;
				kit.material.SetColor("_TintColor", tmp1 );
			}
			yield return null;
		}
	}
	
	private AudioSource animaudio;
	
	private AudioClip animsound;
	/// <summary>
	/// Shared by every running scoreAnim, so the score and cash counters reset and increment the
	/// same count.
	/// </summary>
	private int animSoundCount=0;
	
	/// <summary>
	/// Moves start linearly toward target over duration seconds of real time, writing a
	/// comma-grouped value to scoretext each frame. issound defaults to true.
	/// </summary>
	IEnumerator scoreAnim(UITextInstance scoretext,Vector3 pos,float start,float target,float duration,bool isdoller, bool issound=true)
	{
		animSoundCount =0;
		if(SettingsLanlerio.isSound && issound)
		{
			if(animsound==null)
				animsound=Resources.Load("animsound") as AudioClip;
			if(gameObject.GetComponent<AudioSource>() ==null)
				animaudio = gameObject.AddComponent<AudioSource>();
			else
				animaudio = gameObject.GetComponent<AudioSource>();
			if(animaudio && animsound)
				animaudio.clip = animsound;
		}
		float start1 = start;
		int sign = (target>start)?1:-1;
		float startTime = Time.realtimeSinceStartup;
		// The loop stops once the integer parts match. A target of 0, the same as the start, shows
		// nothing new, and the text keeps its "0".
		while((int)target!=(int)start)
		{
			if(sign*(target-start)>0)
			{
				// Each frame adds the share of the full range equal to the elapsed fraction of
				// duration, which keeps the count linear even when frame times vary.
				start+=(target-start1)*(Time.realtimeSinceStartup - startTime)/duration;
				startTime=Time.realtimeSinceStartup;
			}
			else
			{
				// Once start has passed the target, it is clamped to it, so the final frame shows
				// the exact value.
				start=target;
			}
			
			int myscrtemp = (int) start;
			string myscr =string.Empty;
			// Grouping example: 1234567 gives "567", then 1234 gives "234,567", then 1 gives
			// "1,234,567". Inner groups are padded to three digits, so 1005 becomes "1,005".
			if(myscrtemp<1000){
				myscr+= myscrtemp;
			}	
			else{
				myscr+= string.Format("{0:000}",myscrtemp%1000);
			}
			myscrtemp=myscrtemp/1000;
			while(myscrtemp >0)
			{
				if(myscrtemp<1000)
					myscr=string.Empty+myscrtemp + "," + myscr;
				else
					myscr=string.Empty+ string.Format("{0:000}",myscrtemp%1000) + "," +myscr;
				myscrtemp=myscrtemp/1000;
			}
			if(isdoller)
			{
				scoretext.text="$"+myscr;
			}
			else
			{
				scoretext.text=myscr;
			}
			// Reapplies the position captured when the coroutine started, after each text change.
			scoretext.position=pos;
			yield return null;
			// The clip restarts whenever it is not already playing. This stops after 50 frames of
			// the shared counter.
			if(SettingsLanlerio.isSound && animaudio && !animaudio.isPlaying && issound && animSoundCount<50)
			{
				animaudio.Play();
			}
			animSoundCount++;
		}
		GlobalScript.savedata();
	}

	/// <summary>
	/// id 0 opens the social page and sets the "Liked" flag. Any other id opens the store review
	/// page and sets the "Rated" flag.
	/// </summary>
	public void LikenRate(int id=0)
	{
		if(id==0)
		{
			Application.OpenURL("https://www.facebook.com/examplestudio");
			AppPrefsNew.SetInt(GlobalScript.playerId+"Liked",1);
		}
		else
		{
			Application.OpenURL("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=APP_STORE_ID");
			AppPrefsNew.SetInt(GlobalScript.playerId+"Rated",1);
		}
	}
	

	
	
	void Update()
	{
	}
}
