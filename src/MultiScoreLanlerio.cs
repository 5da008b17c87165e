/*
 * Builds and runs the end-of-match scoreboard for a two-team multiplayer game. Start creates three
 * tabs, two four-row panels of score plates, a third panel, the status and reward texts, and the
 * store, home, share and retry buttons. Only the first panel sits on screen; the others are pushed
 * 10000 units to the right. Outside code then fills rows with printScore, which also works out
 * each player's score and passes the local one to setPersonalScore, and sets the winning team with
 * setWonTeam. scoreAnim counts the reward text up to its value, buttonPressed switches tabs or
 * leaves the screen, and OnGUI draws player names over the plates.
 */
using UnityEngine;
using System.Collections;

public class MultiScoreLanlerio : MonoBehaviour {
	
	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;
	
	/// <summary>
	/// Tab buttons: even slots hold the tab backgrounds and odd slots hold the icons drawn over
	/// them.
	/// </summary>
	private UIButton[] button;
	private UIButton store;
	private UIButton conti, home, share;
	
	
	private UISprite[] bg1;
	
	private UISprite[] Splates1,Splates2;
	

	private UIText text1,text2;
	
	private UITextInstance teamAStatus;
	private UITextInstance cashtext;
	
	private UISprite Sbg1;
	
	/// <summary>
	/// The three panels: team A rows, team B rows and the personal result. Any panel that is not
	/// selected is moved 10000 units right so it stays off screen.
	/// </summary>
	private UIVerticalLayout[] scroll1;
	
	private Vector2 scroll1Size;

	public AudioClip sound;

	private usePhoton _usePhoton;
	
	private int playerscore = 0;
	/// <summary>
	/// A tenth of the local score, set by setPersonalScore.
	/// </summary>
	private int playerreward = 0;
	/// <summary>
	/// Holds the winning team when setWonTeam runs before Start.
	/// </summary>
	private int team = 0;
	
	/// <summary>
	/// Index into scroll1 of the panel currently on screen.
	/// </summary>
	private int selected = 0;
	
	private GUISkin skin;
	
	/// <summary>
	/// Next free row in the team A and team B panels; printScore advances them.
	/// </summary>
	private int i=0;
	private int j=0;
	
	/// <summary>
	/// Player names for each row, drawn by OnGUI rather than as UIText.
	/// </summary>
	private string[] namesA = new string[4], namesB = new string[4];

	void Start () {
		_usePhoton = FindObjectOfType(typeof(usePhoton)) as usePhoton;
		
		text1 = new UIText(textToolkit,"Days_24","Days_24.png");
		text2 = new UIText(textToolkit,"Days_32S","Days_32S.png");
		
		button = new UIButton[6];
		
		bg1 = new UISprite[3];
		
		button[0] = UIButton.create(buttonToolkit,"Upper selection.png","Upper selection.png",0,0);
		button[0].Name = "banda1";
		button[0].touchDownSound = sound;
		
		button[2] = UIButton.create(buttonToolkit,"Upper selection.png","Upper selection.png",0,0);
		button[2].Name = "banda2";
		button[2].touchDownSound = sound;
		
		button[4] = UIButton.create(buttonToolkit,"Upper selection.png","Upper selection.png",0,0);
		button[4].Name = "banda3";
		button[4].touchDownSound = sound;
		
		bg1[0] = buttonToolkit.addSprite("Center panel.png",0,0);
		bg1[0].positionFromCenter(0,0);
		
		bg1[1] = buttonToolkit.addSprite("Center panel.png",0,0);
		bg1[1].positionFromCenter(0,0);
		
		bg1[2] = buttonToolkit.addSprite("Center panel.png",0,0);
		bg1[2].positionFromCenter(0,0);
		
		// Each tab is positioned relative to the first panel, and then its parent is cleared
		// again.
		button[0].parentUIObject = bg1[0];
		button[0].positionFromTopLeft(-0.1113f,0.025f);
		button[0].parentUIObject = null;
		button[0].onTouchUpInside += buttonPressed;
		
		button[2].parentUIObject = bg1[0];
		button[2].positionFromTopLeft(-0.1113f,0.275f);
		button[2].parentUIObject = null;
		button[2].onTouchUpInside += buttonPressed;
		
		button[4].parentUIObject = bg1[0];
		button[4].positionFromTopLeft(-0.1113f,0.525f);
		button[4].parentUIObject = null;
		button[4].onTouchUpInside += buttonPressed;
		button[4].hidden = true;
		
		button[1] = UIButton.create(buttonToolkit,"Join icon.png","Join icon.png",0,0,-2);
		button[1].Name = "join1";
		button[1].parentUIObject = button[0];
		button[1].positionFromCenter(-0,0);
		button[1].parentUIObject = null;
		
		// The first tab starts selected: its background is hidden and its icon is shown.
		button[0].hidden = true;
		button[1].hidden = false;
		
		UITextInstance t1 = text1.addTextInstance("THUNDERBIRD",0,0,1,-3,Color.white);
		t1.parentUIObject = button[1];
		t1.positionFromCenter(0.03f,0);

		button[3] = UIButton.create(buttonToolkit,"Create icon.png","Create icon.png",0,0,-2);
		button[3].Name = "create1";
		button[3].parentUIObject = button[2];
		button[3].positionFromCenter(-0,0);
		button[3].parentUIObject = null;
		
		button[3].hidden = true;
		
		UITextInstance t2 = text1.addTextInstance("BRAVURA",0,0,1,-3,Color.white);
		t2.parentUIObject = button[3];
		t2.positionFromCenter(0.03f,0);
		
		button[5] = UIButton.create(buttonToolkit,"Friends icon.png","Friends icon.png",0,0,-2);
		button[5].Name = "friends1";
		button[5].parentUIObject = button[4];
		button[5].positionFromCenter(-0,0);
		button[5].parentUIObject = null;
		
		button[5].hidden = true;
		
		UITextInstance t3 = text1.addTextInstance("PERSONAL",0,0,1,-3,Color.white);
		t3.parentUIObject = button[5];
		t3.positionFromCenter(0.03f,0);
		t3.hidden = true;
		
		Sbg1 = buttonToolkit.addSprite("Scrolling background.png",0,0);
		Sbg1.parentUIObject = bg1[0];
		Sbg1.positionFromCenter(-0.04f,0);
		
		
		UITextInstance t4 = text1.addTextInstance("NAME",0,0,1,-3);
		t4.parentUIObject = bg1[0];
		t4.positionFromTopLeft(0.035f,0.12f);
		
		UITextInstance t5 = text1.addTextInstance("KILLS",0,0,1,-3);
		t5.parentUIObject = bg1[0];
		t5.positionFromTopLeft(0.035f,0.35f);
		
		UITextInstance t6 = text1.addTextInstance("DEATHS",0,0,1,-3);
		t6.parentUIObject = bg1[0];
		t6.positionFromTopLeft(0.035f,0.52f);
		
		UITextInstance t7 = text1.addTextInstance("SCORE",0,0,1,-3);
		t7.parentUIObject = bg1[0];
		t7.positionFromTopLeft(0.035f,0.785f);
		
		// Panel size in screen units: the scroll background scaled by UI.scaleFactor, with its
		// height cut to 88%.
		float height = Sbg1.height * 0.88f * UI.scaleFactor;
		float width = Sbg1.width * UI.scaleFactor;
		
		teamAStatus = text2.addTextInstance("TEAM THUNDERBIRD WON",0,0,1,-1,Color.green);
		teamAStatus.parentUIObject = Sbg1;
		teamAStatus.positionFromBottomLeft(0.1f,0.03f);
		
		UITextInstance reward = text2.addTextInstance("REWARD",0,0,1,-1);
		reward.parentUIObject = Sbg1;
		reward.positionFromBottomRight(0.1f,0.2f);
		
		UISprite cash = buttonToolkit.addSprite("Cash.png",0,0);
		cash.parentUIObject = Sbg1;
		cash.positionFromBottomRight(0.08f,0.13f);
		
		cashtext = text2.addTextInstance("2,000",0,0,1);
		cashtext.parentUIObject = Sbg1;
		cashtext.positionFromBottomRight(0.1f,0.02f);
		
		// Until setPersonalScore has run, playerreward is 0, so this animation ends at once and
		// only saves data.
		StartCoroutine(scoreAnim(cashtext,cashtext.position,0,playerreward,1.5f,false));
		
		scroll1Size = new Vector2(width,height);
		
		scroll1 = new UIVerticalLayout[3];
		
		scroll1[0] = new UIVerticalLayout(0);
		scroll1[0].parentUIObject = Sbg1;
		scroll1[0].positionFromTopLeft(0.06f,0.01f);
		scroll1[0].parentUIObject = null;		
		scroll1[0].parent = gameObject.transform;
		scroll1[0].beginUpdates();
		
		
		Splates1 = new UISprite[4];
		
		for(int ii=0;ii<4;ii++){
			Splates1[ii] = buttonToolkit.addSprite("Scrolling plate 3.png",0,0);
			// Every plate takes 98.5% of the background's width and the first plate's height.
			Splates1[ii].setSize(Sbg1.width * 0.985f,Splates1[0].height);
			
			scroll1[0].addChild(Splates1[ii]);
		}
		scroll1[0].endUpdates();
		
		scroll1[0].endUpdates();
		
		
		scroll1[1] = new UIVerticalLayout(0);
		scroll1[1].parentUIObject = Sbg1;
		scroll1[1].positionFromTopLeft(0.06f,0.01f);
		scroll1[1].parentUIObject = null;		
		scroll1[1].parent = gameObject.transform;
		
		Splates2 = new UISprite[4];
		
		for(int ii=0;ii<4;ii++){
			Splates2[ii] = buttonToolkit.addSprite("Scrolling plate 3.png",0,0);
			Splates2[ii].setSize(Sbg1.width * 0.985f,Splates2[0].height);
			
			scroll1[1].addChild(Splates2[ii]);
		}
		scroll1[1].endUpdates();
		scroll1[1].endUpdates();
		
		
		
		scroll1[2] = new UIVerticalLayout(0);
		scroll1[2].parentUIObject = Sbg1;
		scroll1[2].positionFromTopLeft(0,0);
		scroll1[2].parentUIObject = null;		
		scroll1[2].parent = gameObject.transform;
		// Team B's panel starts off screen, so team A is shown first.
		scroll1[1].position += Vector3.right * 10000f;
		
		store = UIButton.create(buttonToolkit,"store-button-small.png","store-button-pressed-small.png",0,0);
		store.parentUIObject = bg1[0];
		store.positionFromBottom(0.045f,0.1f);
		store.Name = "store";
		store.onTouchUpInside += buttonPressed;
		store.touchDownSound = sound;
		
		home = UIButton.create(buttonToolkit,"Menu button.png","Menu button pressed.png",0,0);
		home.parentUIObject = bg1[0];
		home.positionFromBottomRight(0.045f,0.01f);
		home.Name = "home";
		home.onTouchUpInside += buttonPressed;
		home.touchDownSound = sound;
		
		share = UIButton.create(buttonToolkit,"fb button.png","fb button pressed.png",0,0);
		share.parentUIObject = bg1[0];
		share.positionFromBottom(0.045f,-0.1f);
		share.Name = "share";
		share.onTouchUpInside += buttonPressed;
		share.touchDownSound = sound;
		
		conti = UIButton.create(buttonToolkit,"Retry button.png","Retry button pressed.png",0,0);
		conti.parentUIObject = bg1[0];
		conti.positionFromBottomLeft(0.045f,0.01f);
		conti.Name = "conti";
		conti.onTouchUpInside += buttonPressed;
		conti.touchDownSound = sound;
		
		// Applies a winner passed to setWonTeam before Start had created the status text.
		setWonTeam(team);
		
		// The GUI skin for the name labels is chosen by adding SceneLoader.DEVICEFACTOR to the
		// resource name.
		skin = Resources.Load("inputskin"+SceneLoader.DEVICEFACTOR) as GUISkin;
	}
	
	public void setWonTeam(int team){
		// Before Start the value is only stored, and Start passes it back in. Team 0 and team 1
		// name a winner; any other value reads as a draw.
		if(teamAStatus==null) {
			this.team =  team;
			return;
		}
		if(team == 0){
			teamAStatus.text = "TEAM THUNDERBIRD WON";
		}else if (team == 1){
			teamAStatus.text = "TEAM BRAVURA WON";
		}else{
			teamAStatus.text = "MATCH DRAW";
		}
	}
	
	public void setPersonalScore(int ps){
		playerscore =  ps;
		// Integer division: a score of 630 gives a reward of 63.
		playerreward = ps/10;
		
		if(cashtext!=null){
			// Animates the cash text from 0 up to the new reward.
			StartCoroutine(scoreAnim(cashtext,cashtext.position,0,playerreward,1.5f,false));
		}
	}
	
	/// <summary>
	/// Fills the personal panel with a background, a completion title, cash and coin icons with
	/// fixed values, then pushes the panel 10000 units right, off screen.
	/// </summary>
	private void personalresult(){
		
		UISprite back = buttonToolkit.addSprite("Scrolling background.png",0,0);
		
		UITextInstance personalresult = text2.addTextInstance("MATCH COMPLETED",0,0,1);
		personalresult.alignMode = UITextAlignMode.Center;
		personalresult.parentUIObject = back;
		personalresult.positionFromCenter(-0.3f,0);

		
		UISprite cash = buttonToolkit.addSprite("Cash.png",0,0);
		cash.parentUIObject = back;
		cash.positionFromCenter(0,-0.3f);
		
		UITextInstance personalreward = text2.addTextInstance("2,000",0,0,1);
		personalreward.parentUIObject = back;
		personalreward.positionFromCenter(-0.01f,-0.15f);

		
		UISprite coin = buttonToolkit.addSprite("Coin.png",0,0);
		coin.parentUIObject = back;
		coin.positionFromCenter(0,0.2f);
		
		UITextInstance personalscore = text2.addTextInstance("20",0,0,1);
		personalscore.parentUIObject = back;
		personalscore.positionFromCenter(-0.01f,0.3f);
		
		
		scroll1[2].addChild(back);
		scroll1[2].position += Vector3.right * 10000f;
	}
	
	public void buttonPressed(UIButton test)
	{ 
		// Selecting a tab shows its icon in place of its background, moves the current panel off
		// screen and brings the chosen panel back.
		if(test.Name.Equals("banda1")){
			button[0].hidden = true;
			button[1].hidden = false;
			button[2].hidden = false;
			button[3].hidden = true;
			teamAStatus.hidden = false;
			// Panels move only when the tab actually changes; pressing the open tab again would
			// otherwise shift the same panel both ways.
			if(selected!=0){
				scroll1[selected].position += Vector3.right*10000f;
				scroll1[0].position -= Vector3.right*10000f;
				selected = 0;
			}
		}
		if(test.Name.Equals("banda2")){
			button[0].hidden = false;
			button[1].hidden = true;
			button[2].hidden = true;
			button[3].hidden = false;
			teamAStatus.hidden = false;
			if(selected!=1){
				scroll1[selected].position += Vector3.right*10000f;
				scroll1[1].position -= Vector3.right*10000f;
				selected = 1;
			}
		}
		if(test.Name.Equals("banda3")){
			button[0].hidden = false;
			button[1].hidden = true;
			button[2].hidden = false;
			button[3].hidden = true;
			// The team status text is hidden on the personal tab.
			teamAStatus.hidden = true;
			if(selected!=2){
				scroll1[selected].position += Vector3.right*10000f;
				scroll1[2].position -= Vector3.right*10000f;
				selected = 2;
			}
		}
		if(test.Name.Equals("home"))
		{
			GetHeader.menuState = MenuStates.MultiPlayer;
			// Leaves the room before SceneLoader fades to the home menu.
			_usePhoton.ToLobby();
			
			SceneLoader.setParameters(true,SplashType.Splash,FadingStatus.FadeIn,"MenuHome",-1);
		}else if(test.Name.Equals("conti"))
		{
			// Restarts the match, brings back the HUD under its prefab name and removes the
			// scoreboard at once.
			_usePhoton.retrygame();
			
			GameObject tap= Instantiate(Resources.Load("MultiplayerHud")) as GameObject;
			tap.name = "MultiplayerHud";

			DestroyImmediate(this.gameObject);
		}else if(test.Name.Equals("share"))
		{

		}else if(test.Name.Equals("store"))
		{
			Instantiate(Resources.Load("menu3"));

		}
	}
	
	void OnGUI(){
		// When another overlay, such as the pause menu, has set this toolkit to ignore touches,
		// the names are not drawn on top of it.
		if(buttonToolkit.useOutsideTouchControl){
			return;
		}
		for(int ii=0;ii<4;ii++){
			// The plate's y is negated to turn its position into a GUI rectangle; each label spans
			// 24% of the plate width, the name column.
			GUI.Label(new Rect(Splates1[ii].position.x,-Splates1[ii].position.y,Splates1[ii].width*0.24f,Splates1[ii].height*0.9f),namesA[ii],skin.customStyles[0]);	
			GUI.Label(new Rect(Splates2[ii].position.x,-Splates2[ii].position.y,Splates2[ii].width*0.24f,Splates2[ii].height*0.9f),namesB[ii],skin.customStyles[0]);	
		}
	}
	
	/// <summary>
	/// Adds one row: a result of A writes to the next team A plate, and anything else goes to team
	/// B. The score is a base set by t (100 for 1, 20 for -1, 30 for 0, none otherwise) plus 100
	/// per kill and 100 per missile. For example, t 1 with 3 kills and 2 missiles gives 600. Only
	/// four plates exist per team, so at most four rows fit on each side.
	/// </summary>
	public void printScore(string pname, int kills, int deaths,int missile,string result,int t,bool isLocal=false)
	{
		int myscore = 0;
		
		if(t==1)
		{
			myscore = 100+ 100*kills + 100*missile;	
			
		}else if(t==-1)
		{
			myscore = 20+ 100*kills + 100*missile;	
		}else if(t==0)
		{
			myscore = 30+ 100*kills + 100*missile;
		}
		
		if(isLocal){
			setPersonalScore(myscore);
		}
		
		if(result=="A")
		{
			namesA[i] = pname;
			
			// Kills, deaths and score sit at fixed offsets from the plate centre, lined up under
			// the column headings placed in Start.
			UITextInstance killsText = text1.addTextInstance(""+kills,0,0,1,-1,Color.white);
			killsText.alignMode = UITextAlignMode.Center;
			killsText.parentUIObject = Splates1[i];
			killsText.positionFromCenter(-0.08f,-0.13f);
			
			UITextInstance deathsText = text1.addTextInstance(""+deaths,0,0,1,-1,Color.white);
			deathsText.alignMode = UITextAlignMode.Center;
			deathsText.parentUIObject = Splates1[i];
			deathsText.positionFromCenter(-0.08f,0.07f);
			
			UITextInstance scoreText = text1.addTextInstance(""+myscore,0,0,1,-1,Color.white);
			scoreText.alignMode = UITextAlignMode.Center;
			scoreText.parentUIObject = Splates1[i];
			scoreText.positionFromCenter(-0.08f,0.35f);
			
			i++;
		}else{
			namesB[j] = pname;
			
			UITextInstance killsText = text1.addTextInstance(""+kills,0,0,1,-1,Color.white);
			killsText.alignMode = UITextAlignMode.Center;
			killsText.parentUIObject = Splates2[j];
			killsText.positionFromCenter(-0.08f,-0.13f);

			UITextInstance deathsText = text1.addTextInstance(""+deaths,0,0,1,-1,Color.white);
			deathsText.alignMode = UITextAlignMode.Center;
			deathsText.parentUIObject = Splates2[j];
			deathsText.positionFromCenter(-0.08f,0.07f);

			UITextInstance scoreText = text1.addTextInstance(""+myscore,0,0,1,-1,Color.white);
			scoreText.alignMode = UITextAlignMode.Center;
			scoreText.parentUIObject = Splates2[j];
			scoreText.positionFromCenter(-0.08f,0.35f);
			
			j++;
		}
	}
	
	/// <summary>
	/// Tick sound and its audio source, loaded and attached by scoreAnim when first needed.
	/// </summary>
	AudioClip animsound;
	AudioSource animaudio;
	int animSoundCount = 0;
	
	/// <summary>
	/// Counts the text from start to target over about duration seconds. It measures real time, so
	/// it keeps running when timeScale is zero. The sound is loaded and an AudioSource added only
	/// when sound is on.
	/// </summary>
	IEnumerator scoreAnim(UITextInstance scoretext,Vector3 pos,float start,float target,float duration,bool isdoller,bool issound = true) {
		animSoundCount = 0;
		if(SettingsLanlerio.isSound && issound){
			if(animsound == null){
				animsound = Resources.Load("animsound") as AudioClip;
			}
			if(GetComponent<AudioSource>() == null){
				animaudio = gameObject.AddComponent<AudioSource>();
			}else{
				animaudio = gameObject.GetComponent<AudioSource>();	
			}
			if(animaudio && animsound){
				animaudio.clip = animsound;
			}
		}
		float start1 = start;
		int sign = target > start? 1 : -1;
		float startTime = Time.realtimeSinceStartup;
		// The loop stops once the whole-number parts match. Each step adds the share of the full
		// range for the time elapsed, and a step that overshoots sets start to target on the next
		// pass.
		while ((int)target != (int)start) {
			if (sign *  ( target - start ) > 0) {
				start += (target - start1) * (Time.realtimeSinceStartup - startTime)  / duration ;
				startTime = Time.realtimeSinceStartup;
			} else {
				start = target;
			}
			// Builds thousands separators: 1234567 gives 567, then 234,567, then 1,234,567. Inner
			// groups are zero-padded to three digits.
			int myscrtemp = (int)start;
			string myscr = "";
			if(myscrtemp<1000){
				myscr = "" + myscrtemp;	
			}else{
				myscr = "" + string.Format("{0:000}",(myscrtemp%1000));	
			}
			myscrtemp/=1000;
			while(myscrtemp>0){
				if(myscrtemp<1000){
					myscr = "" + myscrtemp + "," + myscr;	
				}else{
					myscr = "" + string.Format("{0:000}",(myscrtemp%1000)) + "," + myscr;	
				}
				myscrtemp/=1000;
			}
			if(isdoller){
				scoretext.text = "$"+myscr;
			}else{
				scoretext.text = ""+myscr;
			}
			scoretext.position = pos;
			yield return 0;
			// The tick sound restarts whenever it has stopped, but only during the first 50
			// frames.
			if(SettingsLanlerio.isSound && animaudio!=null && !animaudio.isPlaying && issound && animSoundCount<50){
				animaudio.Play();	
			}
			animSoundCount++;
		}
		// Data is saved when the count ends, including when start already equals target and the
		// loop never runs.
		GlobalScript.savedata(false);
	}
}
