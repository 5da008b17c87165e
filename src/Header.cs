/*
 * Builds the top panel with two buttons and three counters for the stored total score, coins and
 * cash, placing each by device type, then keeps the coin and cash counters in step with
 * GlobalScript. Start draws every counter once through setdigits. Each frame Update compares the
 * cached currentcash and currentcoin with GlobalScript and starts a scoreAnim coroutine on any
 * change. That coroutine redraws the counter frame by frame and calls savedata when it reaches the
 * new value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Header : MonoBehaviour {
	
	public UIToolkit imageToolkit;
	public UIToolkit textToolkit;
	UIText text;
	UIButton plus1;
 	UIButton InApp;
	UISprite header1;
	UISprite header2;
    public AudioClip SoundWhoosh;
	
	UITextInstance number1;
	UITextInstance number2;
	UITextInstance number3;
	/// <summary>
	/// Last Cash and Coin values drawn; Update animates whenever GlobalScript differs from these.
	/// </summary>
	private int currentcash;
	private int currentcoin;
	private AudioClip animsound;
	private AudioSource animaudio;
	/// <summary>
	/// Counts frames of the current animation to cap the tick sound at 50 frames; it is shared by
	/// every running scoreAnim and reset by each new one.
	/// </summary>
	private int animSoundCount = 0;
	// Use this for initialization
	void Start () {
		
		header1 = imageToolkit.addSprite("Upper panel.png", 0, 0);
		header1.positionFromTopLeft(0f,0f);
		
		plus1 = UIButton.create(imageToolkit, "Add button.png", "Add button pressed.png",0, 0);
		plus1.Name = "plus1";
		plus1.centerize();
		plus1.parentUIObject = header1;
		
		if(SceneLoader.Device_Type ==  DeviceResolutionType.Iphone || SceneLoader.Device_Type ==  DeviceResolutionType.IphoneWide || SceneLoader.Device_Type ==  DeviceResolutionType.Iphone6 || SceneLoader.Device_Type ==  DeviceResolutionType.Iphone6p)
		{
			plus1.positionFromRight(-0.18f, 0.03f);
		}
		else
		{
			plus1.positionFromRight(-0f, 0.03f);
			
		}
		
		plus1.touchDownSound = SoundWhoosh;
		plus1.onTouchUpInside += this.buttonPressed;
		
		//Leaderboard button
     	UIButton leaderboard = UIButton.create(imageToolkit, "leaderboard.png", "leaderboard pressed.png" , 0, 0);
		leaderboard.Name = "leaderboard";
		leaderboard.centerize();
		leaderboard.parentUIObject = header1;

		if(SceneLoader.Device_Type ==  DeviceResolutionType.Iphone || SceneLoader.Device_Type ==  DeviceResolutionType.IphoneWide || SceneLoader.Device_Type ==  DeviceResolutionType.Iphone6 || SceneLoader.Device_Type ==  DeviceResolutionType.Iphone6p)
		{
			leaderboard.positionFromLeft(-0.19f,0.03f);
		}
		else
		{
			leaderboard.positionFromLeft(-0.01f,0.026f);
			
		}
		leaderboard.touchDownSound = SoundWhoosh;
		leaderboard.onTouchUpInside += this.buttonPressed;
		
		
		text = new UIText(textToolkit, "Days_32S", "Days_32S.png");
		text.letterGapControl = 1f; // default is 1f, 0 is no gap between each letter, 0.5f if you want it half as much of the default gap.
				
		number1 = text.addTextInstance("000,000",0,0, 1f, 0, Color.yellow);
		number1.alignMode = UITextAlignMode.Center;
		number1.parentUIObject = header1;
		if(SceneLoader.DEVICEFACTOR.Equals("_ipad2") || SceneLoader.DEVICEFACTOR.Equals("_ipad3"))
		{
			number1.positionFromTopLeft(0.2f,0.15f );
		}
		else if(SceneLoader.DEVICEFACTOR.Equals("_iphone4"))
		{
			number1.positionFromTopLeft(0.11f,0.15f );
		}
		else
		{
			number1.positionFromTopLeft(0.14f,0.16f );
			
		}
		
		// The score is kept per player, with a separate key for multiplayer, and is clamped to
		// 0..9999999 so it never needs more than seven digits.
		int totalscore;
		if(BIOMenu.gameType == GameType.SinglePlayer){
			totalscore = AppPrefsNew.GetInt(GlobalScript.playerId + "TotalScore", 0); 
		}
		else{
			totalscore = AppPrefsNew.GetInt(GlobalScript.playerId + "TotalScoreMulti", 0);
		}
		
		if(totalscore > 9999999) totalscore = 9999999;
		else if(totalscore < 0 ) totalscore = 0;
		setdigits(number1, totalscore,6);
		Debug.Log("totalscore:"+totalscore);
		// Caching the current values here stops Update from animating up from zero on the first
		// frame.
		currentcash = GlobalScript.Cash;
		currentcoin = GlobalScript.Coin;
		number2 = text.addTextInstance("00,000",0,0, 1f, 0, Color.white);
		number2.alignMode = UITextAlignMode.Center;
		number2.parentUIObject = header1;
		if(SceneLoader.DEVICEFACTOR.Equals("_ipad2") || SceneLoader.DEVICEFACTOR.Equals("_ipad3"))
		{
			number2.positionFromTopLeft(0.2f,0.74f );
		}
		else if(SceneLoader.DEVICEFACTOR.Equals("_iphone4"))
		{
			number2.positionFromTopLeft(0.11f,0.74f );
		}
		else
		{
			number2.positionFromTopLeft(0.14f,0.75f );
		}	
		 setdigits(number2, currentcoin,5);
		
		number3 = text.addTextInstance("000,000", 0,0 ,1f, 0, Color.grey);
		number3.alignMode = UITextAlignMode.Center;
		number3.parentUIObject = header1;
		if(SceneLoader.DEVICEFACTOR.Equals("_ipad2") || SceneLoader.DEVICEFACTOR.Equals("_ipad3"))
		{
			number3.positionFromTopLeft(0.2f,0.455f );
		}
		else if(SceneLoader.DEVICEFACTOR.Equals("_iphone4"))
		{
			number3.positionFromTopLeft(0.11f,0.455f );
		}
		else
		{
			number3.positionFromTopLeft(0.14f,0.46f );
		}
		 setdigits(number3, currentcash, 6);
	
	}
	
	/// <summary>
	/// Writes the value as a comma-grouped string padded with leading zeros to at least maxdigit
	/// digits, widening for longer values, then dims the padding. Groups of three are built from
	/// the right, and a last group of one or two digits takes its width from maxdigit modulo 3.
	/// Example: 1234 with maxdigit 6 gives "234", then "001,234"; with maxdigit 5 the last group
	/// has two digits, giving "01,234".
	/// </summary>
	public void setdigits(UITextInstance number, int currentcash, int maxdigit =7)
	{
		
		string ss = "" + currentcash;
		if(maxdigit < ss.Length) maxdigit = ss.Length;
		int temp = currentcash;
	    string digits = "";
	    int nDigits = maxdigit;
	    int digitmod = 0;
	    bool isFirst = false;
	    while(nDigits > 0)
	    { 
			 digitmod = nDigits%3;
			nDigits = nDigits - 3;
			if(nDigits >= 0){
				int d = temp%1000; 
				if(!isFirst){
	        		digits = string.Format("{0:000}", d) +  digits;
				}
				else{
					digits = string.Format("{0:000}", d) +  "," + digits;	
				}
				temp = temp/1000;
				isFirst = true;
			}
			else if(digitmod > 1){
				int d = temp%100; 
				if(!isFirst){
	        		digits = string.Format("{0:00}", d) +  digits;
				}
				else{
					digits = string.Format("{0:00}", d) +  "," + digits;	
				}
				temp = temp/1000;
				isFirst = true;
				
			}
			else if(digitmod > 0){
				int d = temp%10; 
				if(!isFirst){
	        		digits = string.Format("{0:0}", d) +  digits;
				}
				else{
					digits = string.Format("{0:0}", d) +  "," + digits;	
				}
				temp = temp/1000;
				isFirst = true;
				
			}
	    }
		number.text = digits;
		int k = number.textSprites.Count - 1;
		int index = 0;
  
         temp = currentcash;
		 // Every character starts dim and the last one is lit, so a zero value still shows one
		 // bright digit.
		 number.setColorForAllLetters(new Color(0.15f, 0.15f, 0.15f));
		 number.textSpriteAtIndex(k).color = new Color(1f, 1f, 1f);
         while(temp > 0)
	     { 
			number.textSpriteAtIndex(k--).color = new Color(1f, 1f, 1f);
		    index++;
	        temp = temp/10;
			// Lighting walks left from the last sprite, one digit per pass, and after every third
			// digit lights the comma too if more digits remain. Example: "001,234" lights 4, 3, 2,
			// the comma, then 1, leaving "00" dim.
			if(index % 3 == 0 && temp > 0){
				number.textSpriteAtIndex(k--).color = new Color(1f, 1f, 1f);	
			}
	     }
	}
	
	
	
	
	/// <summary>
	/// Both header buttons route here and are told apart by Name; the add button spawns the
	/// InAppLanlerio prefab from Resources, and the leaderboard branch has no action.
	/// </summary>
	private void buttonPressed(UIButton sender)
	{
		string name = sender.Name;
		if(name.Equals("plus1"))
		{
			Instantiate(Resources.Load("InAppLanlerio"));
				
		}
		if(name.Equals("leaderboard"))
		{
		}
	}
	
	
	/// <summary>
	/// Counts scoretext from start to target over about duration real seconds, redrawing it and
	/// restoring its saved position each frame, then saves Cash and Coin.
	/// </summary>
	private IEnumerator scoreAnim(UITextInstance scoretext, Vector3 pos, float start, float target, float duration, bool isdoller , int maxdigit, bool issound = true)
	{
		animSoundCount = 0;
		if(SettingsLanlerio.isSound && issound)
		{
			if(	animsound == null) animsound = Resources.Load("animsound") as AudioClip; 
			if(GetComponent<AudioSource>() == null) 
			{ 
				animaudio = gameObject.AddComponent<AudioSource>();
			}
			else 
			{ 
				animaudio = gameObject.GetComponent<AudioSource>();
			}
			if(animaudio && animsound)
			{
				animaudio.clip = animsound;
			}
		}
		
		
		float start1 = start;
	   int sign = (target > start) ? 1 : -1;
	   // Real time keeps the count moving even when Time.timeScale is zero.
	   float startTime = Time.realtimeSinceStartup;
	   while((int)target != (int)start)
	   {
		   if((sign*(target - start) > 0))
			{
	        // Each frame adds the full span times the share of duration since the last frame, so
	        // the steps sum to the span. Example: 100 to 400 over 1.5 s with a 0.05 s frame adds
	        // 10. Once start reaches or passes target it snaps to target, which ends the loop.
	        start = start + (((target - start1))*(Time.realtimeSinceStartup-startTime)/duration);
			startTime =  Time.realtimeSinceStartup;
			}
			else start = target;
	        setdigits(scoretext, (int)start,maxdigit);
	        scoretext.position = pos;
		
          yield return 0;
		// The tick restarts whenever it has stopped, but only during the first 50 frames.
		if(SettingsLanlerio.isSound && animaudio && !animaudio.isPlaying && issound && animSoundCount <  50)
		{
			animaudio.Play();
		}
		
		animSoundCount++;
		}
		savedata();
	
	}
	
	/// <summary>
	/// Each change starts one animation from the cached value to the new one. The cache is updated
	/// at once so the same change is not started again next frame. Cash pads to seven digits and
	/// coins to six here, one more than in Start.
	/// </summary>
	public void Update()
	{
		if(currentcash != GlobalScript.Cash && number3 != null)
		{
			StartCoroutine(scoreAnim(number3, number3.position , currentcash, GlobalScript.Cash,1.5f, false,7));
			currentcash = GlobalScript.Cash;
		}	
		
		if(currentcoin != GlobalScript.Coin && number2 != null)
		{
			StartCoroutine(scoreAnim(number2, number2.position , currentcoin, GlobalScript.Coin,1.5f, false,6));
			currentcoin = GlobalScript.Coin;
		}	
		
		
		
	}
	
	public void savedata()
	{
		AppPrefsNew.SetInt(GlobalScript.playerId + "Cash", GlobalScript.Cash);
		AppPrefsNew.SetInt(GlobalScript.playerId + "Coin", GlobalScript.Coin);
		
							   
	}

}
