using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class CreatePlatoon : MonoBehaviour {

	public UIToolkit textToolkit;
	public UIToolkit platoonSymbolkit;
	public UIToolkit buttonToolkit;
	public UIToolkit commonToolkit;

	public static int pltoonSymbolSelected = 0;
	public static bool browseSymbolUsed = false;

	private UISprite leaderBoardBackground;
	private UISprite tab2;
	private UISprite img;
	private UISprite search_Tab;
	private UIText text1;
	private UIText text3;
	public GUISkin mySkin;
	private int selected = 0;
	private TouchScreenKeyboard keyboard;
	private TouchScreenKeyboard keyboardTag;
	
	
	private string stringPlatoonName = string.Empty;
	private string stringLagLine = string.Empty;
	
	private string[] platooSymbols= new string[]{"Bear.png", "Chimpanzee.png", "Eagle.png", "Elephant.png", "Frog.png", "Goat.png", "Gorilla.png", "Griffon.png", "Hipo.png", "Lemur.png", "Leopard.png", "Owl.png", "Panthar.png", "Parrot.png", "Rino.png", "Tiger.png", "White_tiger.png", "Wolf.png", "Zebra.png", "bat.png", "crocodile.png", "dragon.png", "dyna soar.png", "fox.png", "horse.png", "hyena.png", "kangaroo.png", "kingfisher.png", "little dragon.png", "lizard.png", "lizard_upgrade.png", "panda.png", "scorpian.png", "snake.png","spider.png","wildebeest.png" };
	private string[] platoonTypes = new string[]{"Anyone Can Join", "Closed","With Permission"};
	private string[] rankName = GlobalScript.rankNames;
	private int platoonNo = 0;
	private int rankNo = 0;
	private List<UISprite> friendslist=new List<UISprite>();
	private Dictionary<string,string> myDic;
	private UIScrollableVerticalLayout uiScroll;
	private UITextInstance PlatoonTypeText;
	private UITextInstance rankText;

	private UIButton leftarrow2;
	private UIButton rightarrow2;
	private Hashtable PlatonDetails;
	private UISprite Symbol;
	private string createdPlatoonName;
	private UISprite platoon_tab;
	private UISprite tagLine_tab;
	public AudioClip buttonSound;
	private int depth;
	private float score_factor=1f;
	private float pos_factor=1f;
	private float pos_factor2=1f;
	private float shiftfactor=1f;
	
	private float scaleFactor=1f;
	private float posFactor=1f;
	private OSFontToTexture OFT; 
	private bool disable_click = false;
	private bool can_touch = false;
	private float blink_count = 0;
	private string blink_coursr = "l";
	 
	private int device_int = 1;


	void Start () {
		OFT = gameObject.AddComponent<OSFontToTexture>();
		depth = gameObject.GetComponent<UI>().drawDepth;
		gameObject.transform.position -= Vector3.forward;
		myDic=new Dictionary<string,string>();
		text1=new UIText(textToolkit,"Go_24","Go_24.png");
		text3=new UIText(textToolkit,"Go_32","Go_32.png");
		if(SceneLoader.DEVICEFACTOR=="_iphone4" || SceneLoader.DEVICEFACTOR=="_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			text3.letterGapControl = 1.07f;
			text1.letterGapControl = 1.07f;
		}


		TouchScreenKeyboard.hideInput = false;

		if( SceneLoader.DEVICEFACTOR == "_ipad3" ||  SceneLoader.DEVICEFACTOR ==  "_iphone6p"){			
			device_int = 3;			
			mySkin = Resources.Load("NewGuiSkin_ipad3") as GUISkin; 	
							
		} else if(Screen.width == 800) { 
			mySkin = Resources.Load("NewGuiSkin_android small") as GUISkin;    

			}
		
        if( SceneLoader.DEVICEFACTOR == "_iphone4") {

			shiftfactor = 1.05f;

		} else if( SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR != "_tizen1.6") {

			shiftfactor = 0.98f;

		} else if( SceneLoader.DEVICEFACTOR == "_iphone5" && SceneLoader.SUB_DEVICEFACTOR == "_tizen1.6") {
			
			shiftfactor = 1.2f;

		} else if( SceneLoader.DEVICEFACTOR == "_iphone6" && Screen.width != 1280) {
			
			shiftfactor = 0.98f;
		
		} else if( SceneLoader.DEVICEFACTOR == "_iphone6" && Screen.width == 1280) {

			shiftfactor = 1f;

		} else if( SceneLoader.DEVICEFACTOR == "_iphone6p") {
			
			shiftfactor = 0.985f;
			
		} else {

			shiftfactor = 1f;
		}


		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			score_factor = .85f;
			pos_factor = 2.5f;
			pos_factor2 = 1.5f;
		}
		
		
		leaderBoardBackground = commonToolkit.addSprite("Bar_BG.png",0,0);
		
		leaderBoardBackground.setSize((float)Screen.width,0.8675f*(float)Screen.height);
		leaderBoardBackground.positionFromTopLeft(0,0);	
		leaderBoardBackground.color=Color.clear;
		
		
		img = commonToolkit.addSprite("Green bar 2.png",0,0);
		img.setSize(img.width,img.height*0.7f*2.015f);
		img.parentUIObject = leaderBoardBackground;
		img.positionFromTopLeft(0.12f,(leaderBoardBackground.width-img.width)/2.0f/leaderBoardBackground.width);
		img.hidden = true;
		
		if(stringPlatoonName == string.Empty)
			Create_Platoon();
		else 
			edit();
	}
	

	

	
	public void platoon_selected(int symbol) 
	{
		if(Symbol != null)
		{
			Symbol.destroy();
		}
		Symbol = platoonSymbolkit.addSprite(platooSymbols[symbol],0,0,0);	
		Symbol.setSize(Symbol.width*1.4f*scaleFactor, Symbol.height*1.4f*scaleFactor);
		Symbol.parentUIObject = leaderBoardBackground;
		Symbol.positionFromTopLeft(0.285f, 0.41f);
		

	}
	
	public void Edit_Platoon(Hashtable platoon_details)
	{
	    
		Hashtable platoon = (Hashtable)platoon_details["data"];
		
		stringPlatoonName = platoon["name"].ToString();
		PlatonDetails = platoon_details;
		stringLagLine = platoon["tag_line"].ToString();
	}
	
	public void edit()
	{
		Hashtable platoon= (Hashtable)PlatonDetails["data"];
		int symbolIndex = Array.IndexOf(platooSymbols, platoon["symbol"].ToString());
		if(symbolIndex >= 0)
			pltoonSymbolSelected = symbolIndex;
		int typeIndex = Array.IndexOf(platoonTypes, platoon["type"].ToString());
		if(typeIndex >= 0)
			platoonNo = typeIndex;
		int rankIndex = Array.IndexOf(rankName, Convert.ToString(platoon["min_rank_required"]));
		if(rankIndex >= 0)
			rankNo = rankIndex;
		
		UITextInstance  textPlatoonName = text3.addTextInstance("Legion Name :",0,0,1f,0);
		textPlatoonName.color = GlobalScript.creamColor;
		textPlatoonName.parentUIObject = leaderBoardBackground;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			textPlatoonName.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		textPlatoonName.positionFromTopRight(0.17f,0.65f);
		
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5") {
			platoon_tab = buttonToolkit.addSprite("chat box.png",0,0);
			platoon_tab.setSize(192f, 44.8f);
		} else if(SceneLoader.DEVICEFACTOR == "_iphone6") {
			platoon_tab = buttonToolkit.addSprite("chat box.png",0,0);
			platoon_tab.setSize(225f, 52.5f);
		} else if(SceneLoader.DEVICEFACTOR == "_iphone6p") {
			platoon_tab = buttonToolkit.addSprite("chat box.png",0,0);
			platoon_tab.setSize(1620f*(Screen.width/1920f)*0.2f, 75.6f);
		} else {
			platoon_tab = buttonToolkit.addSprite("chat box.png",0,0);
			platoon_tab.setSize(Screen.width*0.2f, Screen.height*0.07f);
		}

		platoon_tab.parentUIObject = leaderBoardBackground;
		platoon_tab.positionFromTopLeft(0.155f,0.41f);
		platoon_tab.hidden = true;

		UIButton mLGame = UIButton.create(buttonToolkit, "Speed up button.png","Speed up button.png",0,0);
		mLGame.showScaleAnim = true;
		mLGame.setName("edit");
		mLGame.onTouchUpInside += button_Action;
		mLGame.setSize(mLGame.width*0.9f,mLGame.height*0.7f);
		mLGame.parentUIObject = leaderBoardBackground;
		mLGame.positionFromTopLeft(0.155f,0.62f);
		mLGame.hidden = true;
		
	 	

		UITextInstance  textSymbol = text3.addTextInstance("Symbol :",0,0,1,0);
		textSymbol.parentUIObject = leaderBoardBackground;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			textSymbol.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		textSymbol.positionFromTopRight(0.3f,0.65f);
		textSymbol.color = GlobalScript.creamColor;
		Symbol = platoonSymbolkit.addSprite(platoon["symbol"].ToString(),0,0,0);	
		Symbol.setSize(Symbol.width*1.4f, Symbol.height*1.4f);
		Symbol.parentUIObject = leaderBoardBackground;
		Symbol.positionFromTopLeft(0.285f, 0.41f);
		    
		UIButton sectionB = UIButton.create(buttonToolkit, "Speed up button.png","Speed up button.png",0,0);
		sectionB.showScaleAnim = true;
		sectionB.setSize(sectionB.width*0.87f*score_factor,sectionB.height*0.87f*score_factor);		
		sectionB.parentUIObject = leaderBoardBackground;
		sectionB.positionFromTopLeft(0.3f, 0.62f);
		sectionB.setName("browse");
		sectionB.onTouchUpInside += button_Action;
		sectionB.touchDownSound = buttonSound;

		UITextInstance  text = text3.addTextInstance("BROWSE",0,0,1f*score_factor,0);
		text.color = GlobalScript.creamColor;
		text.parentUIObject = sectionB;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			text.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}

		text.positionCenter();
		
		
		//--------------------------- Tag line 

 		UITextInstance  textTagline = text3.addTextInstance("Tag line :",0,0,1,0);
		textTagline.color = GlobalScript.creamColor;
		textTagline.parentUIObject = leaderBoardBackground;
		textTagline.color = GlobalScript.creamColor;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			textTagline.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		textTagline.positionFromTopRight(0.43f,0.65f);
		

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5") {
			tagLine_tab = buttonToolkit.createBackground("chat box.png",336f, 96f, 1);
		} else if(SceneLoader.DEVICEFACTOR == "_iphone6") {
			tagLine_tab = buttonToolkit.createBackground("chat box.png",393.75f, 112.50001f, 1);
		} else if(SceneLoader.DEVICEFACTOR == "_iphone6p") {
			tagLine_tab = buttonToolkit.createBackground("chat box.png",1620f*(Screen.width/1920f)*0.35f, 162f, 1);
		} else {
			tagLine_tab = buttonToolkit.createBackground("chat box.png",Screen.width*0.35f, Screen.height*0.15f, 1);
		}
		tagLine_tab.parentUIObject = leaderBoardBackground;
		tagLine_tab.positionFromTopLeft(0.43f,0.41f);
		
		UIButton DummytagBtn = UIButton.create(buttonToolkit, "chat box.png","chat box.png",0,0);
		DummytagBtn.setName("DummyTagLineBtn");
		DummytagBtn.onTouchUpInside += button_Action;
		DummytagBtn.setSize(tagLine_tab.width,tagLine_tab.height);
		DummytagBtn.color = new Color(1,1,1,0);
		DummytagBtn.parentUIObject = leaderBoardBackground;
		DummytagBtn.positionFromTopLeft(0.43f,0.41f);
		

		UITextInstance  textPlatoonTypes = text3.addTextInstance("Legion type :",0,0,1,0);
		textPlatoonTypes.color = GlobalScript.creamColor;
		textPlatoonTypes.parentUIObject = leaderBoardBackground;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			textPlatoonTypes.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		textPlatoonTypes.positionFromTopRight(0.7f,0.65f);


		UIButton leftarrow1 = UIButton.create(buttonToolkit, "left arrow button 2.png","left arrow button 2.png",0,0,-1);
		leftarrow1.showScaleAnim = true;
		leftarrow1.setSize(leftarrow1.width*1.11f*score_factor,leftarrow1.height*1.072f*score_factor);
		leftarrow1.parentUIObject = leaderBoardBackground;
		leftarrow1.positionFromTopLeft(0.665f, 0.41f);
		leftarrow1.setName("LeftArrow1");
		leftarrow1.onTouchUpInside += button_Action;
		leftarrow1.touchDownSound = buttonSound;
		
		PlatoonTypeText = text3.addTextInstance(platoon["type"].ToString(),0,0,1,0);
		PlatoonTypeText.color = GlobalScript.orangeNameColor;
		PlatoonTypeText.parentUIObject = leaderBoardBackground;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			PlatoonTypeText.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		PlatoonTypeText.positionFromTopLeft(0.7f,0.42f+(0.32f*leaderBoardBackground.width-PlatoonTypeText.width)/2f/leaderBoardBackground.width);

		
		UIButton rightarrow1 = UIButton.create(buttonToolkit, "right arrow button 2.png","right arrow button 2.png",0,0,-1);
		rightarrow1.showScaleAnim = true;
		rightarrow1.setSize(rightarrow1.width*1.11f*score_factor,rightarrow1.height*1.072f*score_factor);
		rightarrow1.parentUIObject = leaderBoardBackground;
		rightarrow1.positionFromTopLeft(0.665f, 0.73f);
		rightarrow1.setName("RightArrow1");
		rightarrow1.onTouchUpInside += button_Action;
		rightarrow1.touchDownSound = buttonSound;
		
		
		UITextInstance  textRanks = text3.addTextInstance("Min. rank to join :",0,0,1,0);
		textRanks.color = GlobalScript.creamColor;
		textRanks.parentUIObject = leaderBoardBackground;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			textRanks.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		textRanks.positionFromTopRight(0.85f,0.65f);
		leftarrow2 = UIButton.create(buttonToolkit, "left arrow button 2.png","left arrow button 2.png",0,0,-1);
		leftarrow2.showScaleAnim = true;
		leftarrow2.setSize(leftarrow2.width*1.11f*score_factor,leftarrow2.height*1.072f*score_factor);
		leftarrow2.hidden = rankNo <= 0;
		leftarrow2.parentUIObject = leaderBoardBackground;
		leftarrow2.positionFromTopLeft(0.815f,0.41f);
		leftarrow2.setName("LeftArrow2");
		leftarrow2.onTouchUpInside += button_Action;
		leftarrow2.touchDownSound = buttonSound;

        
		rankText = text3.addTextInstance(rankName[rankNo],0,0,1,0);
		rankText.color = GlobalScript.orangeNameColor;
		rankText.parentUIObject = leaderBoardBackground;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			rankText.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		rankText.positionFromTopLeft(0.85f,0.42f+(0.32f*leaderBoardBackground.width-rankText.width)/2f/leaderBoardBackground.width);

		rightarrow2 = UIButton.create(buttonToolkit, "right arrow button 2.png","right arrow button 2.png",0,0,-1);
		rightarrow2.showScaleAnim = true;
		rightarrow2.setSize(rightarrow2.width*1.11f*score_factor,rightarrow2.height*1.072f*score_factor);
		rightarrow2.parentUIObject = leaderBoardBackground;
		rightarrow2.positionFromTopLeft(0.815f,0.73f);
		rightarrow2.setName("RightArrow2");
		rightarrow2.touchDownSound = buttonSound;
		rightarrow2.onTouchUpInside += button_Action;
		

		UIButton editSave = UIButton.create(buttonToolkit, "Speed up button.png","Speed up button.png",0,0);
		editSave.showScaleAnim = true;
		editSave.setSize(editSave.width*0.87f* score_factor,editSave.height*0.87f* score_factor);
		editSave.parentUIObject = leaderBoardBackground;		
		editSave.positionFromBottomRight(0.03f*pos_factor,0.02f);
		editSave.setName("Editsave");
		editSave.touchDownSound = buttonSound;
		editSave.onTouchUpInside += button_Action;
		
		UITextInstance  textEdit = text3.addTextInstance("SAVE",0,0,1f* score_factor,0);
		textEdit.color = GlobalScript.creamColor;
		textEdit.parentUIObject = editSave;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			textEdit.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		
		textEdit.positionCenter();
		

		UIButton cancelEdit = UIButton.create(buttonToolkit, "Speed up button.png","Speed up button.png",0,0);
		cancelEdit.showScaleAnim = true;
		cancelEdit.setSize(cancelEdit.width*0.87f* score_factor,cancelEdit.height*0.87f* score_factor);
		cancelEdit.parentUIObject = leaderBoardBackground;
		cancelEdit.positionFromBottomRight((0.03f+editSave.height*1.1f/leaderBoardBackground.height)*pos_factor2,0.02f);
		cancelEdit.setName("cancelEdit");
		cancelEdit.touchDownSound = buttonSound;
		cancelEdit.onTouchUpInside += button_Action;
		
		UITextInstance  textCancel = text3.addTextInstance("CANCEL",0,0,1f* score_factor,0);
		textCancel.color = GlobalScript.creamColor;
		textCancel.parentUIObject = cancelEdit;
		textCancel.positionCenter();
		

		selected = 4;
		LeaderBoardParsing.show_loading_icon = false;
}
	
	public void Create_Platoon()
	{
		pltoonSymbolSelected = 0;
		
		UITextInstance  textPlatoonName = text3.addTextInstance("Legion Name :",0,0,1f,0);
		textPlatoonName.color = GlobalScript.creamColor;
		textPlatoonName.parentUIObject = leaderBoardBackground;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			textPlatoonName.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		textPlatoonName.positionFromTopRight(0.17f,0.65f);

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5") {
			platoon_tab = buttonToolkit.createBackground("chat box.png",336f, 44.8f, 1);
		} else if(SceneLoader.DEVICEFACTOR == "_iphone6") {
			platoon_tab = buttonToolkit.createBackground("chat box.png",393.75f, 52.5f, 1);
		} else if(SceneLoader.DEVICEFACTOR == "_iphone6p") {
			platoon_tab = buttonToolkit.createBackground("chat box.png",1620f*(Screen.width/1920f)*0.35f, 75.6f, 1);
		} else {						
			platoon_tab = buttonToolkit.createBackground("chat box.png",Screen.width * 0.35f,Screen.height * 0.07f,1);
		}
	
		platoon_tab.parentUIObject = leaderBoardBackground;
		platoon_tab.positionFromTopLeft(0.155f,0.41f);
		
		UIButton dummyPlatooNameBtn = UIButton.create(buttonToolkit ,"chat box.png","chat box.png",0,0);
		dummyPlatooNameBtn.setName("DummyPlatooNameBtn");
		dummyPlatooNameBtn.onTouchUpInside += button_Action;
		dummyPlatooNameBtn.setSize(platoon_tab.width,platoon_tab.height);
		dummyPlatooNameBtn.color = new Color(1,1,1,0);
		dummyPlatooNameBtn.parentUIObject = leaderBoardBackground;
		dummyPlatooNameBtn.positionFromTopLeft(0.155f,0.41f);

		UITextInstance  textSymbol = text3.addTextInstance("Symbol :",0,0,1,0);
		textSymbol.color = GlobalScript.creamColor;
		textSymbol.parentUIObject = leaderBoardBackground;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			textSymbol.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		textSymbol.positionFromTopRight(0.3f,0.65f);
		Symbol = platoonSymbolkit.addSprite("Bear.png",0,0,0);	
		Symbol.setSize(Symbol.width*1.4f, Symbol.height*1.4f);
		Symbol.parentUIObject = leaderBoardBackground;
		Symbol.positionFromTopLeft(0.285f, 0.41f);
		 
		
		UIButton sectionB = UIButton.create(buttonToolkit, "Speed up button.png","Speed up button.png",0,0);
		sectionB.showScaleAnim = true;
		sectionB.setSize(sectionB.width*0.87f*score_factor, sectionB.height*0.87f*score_factor);		
		sectionB.parentUIObject = leaderBoardBackground;
		sectionB.positionFromTopLeft(0.295f, 0.57f*shiftfactor);
		sectionB.setName("browse");
		sectionB.onTouchUpInside += button_Action;
		sectionB.touchDownSound = buttonSound;
		
		
		UITextInstance  text = text3.addTextInstance("BROWSE",0,0,1f* score_factor,0);
		text.color = GlobalScript.creamColor;
		text.parentUIObject = sectionB;
		text.positionCenter();
		
		//--------------------------- Tag line 
		
 		UITextInstance  textTagline = text3.addTextInstance("Tag line :",0,0,1,0);
		textTagline.color = GlobalScript.creamColor;
		textTagline.parentUIObject = leaderBoardBackground;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			textTagline.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		textTagline.positionFromTopRight(0.43f,0.65f);

		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5") {
			tagLine_tab = buttonToolkit.createBackground("chat box.png",336f, 96f, 1);
		} else if(SceneLoader.DEVICEFACTOR == "_iphone6") {
			tagLine_tab = buttonToolkit.createBackground("chat box.png",393.75f, 112.50001f, 1);
		} else if(SceneLoader.DEVICEFACTOR == "_iphone6p") {
			tagLine_tab = buttonToolkit.createBackground("chat box.png",1620f*(Screen.width/1920f)*0.35f, 162f, 1);
		} else {
			tagLine_tab = buttonToolkit.createBackground("chat box.png",Screen.width * 0.35f,Screen.height * 0.15f,1);
		}
		tagLine_tab.parentUIObject = leaderBoardBackground;
		tagLine_tab.positionFromTopLeft(0.43f,0.41f);
		

		UIButton DummytagBtn = UIButton.create(buttonToolkit, "chat box.png","chat box.png",0,0);
		DummytagBtn.setName("DummyTagLineBtn");
		DummytagBtn.onTouchUpInside += button_Action;
		DummytagBtn.setSize(tagLine_tab.width,tagLine_tab.height);
		DummytagBtn.color = new Color(1,1,1,0);
		DummytagBtn.parentUIObject = leaderBoardBackground;
		DummytagBtn.positionFromTopLeft(0.43f,0.41f);

		UITextInstance  textPlatoonTypes = text3.addTextInstance("Legion type :",0,0,1,0);
		textPlatoonTypes.color = GlobalScript.creamColor;
		textPlatoonTypes.parentUIObject = leaderBoardBackground;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			textPlatoonTypes.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		textPlatoonTypes.positionFromTopRight(0.7f,0.65f);

		
		UIButton leftarrow1 = UIButton.create(buttonToolkit, "left arrow button 2.png","left arrow button 2.png",0,0,-1);
		leftarrow1.showScaleAnim = true;
		leftarrow1.setSize(leftarrow1.width*1.11f*score_factor,leftarrow1.height*1.072f*score_factor);
		leftarrow1.parentUIObject = leaderBoardBackground;
		leftarrow1.positionFromTopLeft(0.665f, 0.41f);
		leftarrow1.setName("LeftArrow1");
		leftarrow1.onTouchUpInside += button_Action;
		leftarrow1.touchDownSound = buttonSound;
		
		PlatoonTypeText = text3.addTextInstance(platoonTypes[0],0,0,1,0);
		PlatoonTypeText.color = GlobalScript.orangeNameColor;
		PlatoonTypeText.parentUIObject = leaderBoardBackground;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			PlatoonTypeText.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		PlatoonTypeText.positionFromTopLeft(0.7f,0.42f+(0.32f*leaderBoardBackground.width-PlatoonTypeText.width)/2f/leaderBoardBackground.width);

		
		UIButton rightarrow1 = UIButton.create(buttonToolkit, "right arrow button 2.png","right arrow button 2.png",0,0,-1);
		rightarrow1.showScaleAnim = true;
		rightarrow1.setSize(rightarrow1.width*1.11f*score_factor,rightarrow1.height*1.072f*score_factor);
		rightarrow1.parentUIObject = leaderBoardBackground;
		rightarrow1.positionFromTopLeft(0.665f, 0.73f);
		rightarrow1.setName("RightArrow1");
		rightarrow1.onTouchUpInside += button_Action;
		rightarrow1.touchDownSound = buttonSound;
		
		
		UITextInstance  textRanks = text3.addTextInstance("Min. rank to join :",0,0,1,0);
		textRanks.color = GlobalScript.creamColor;
		
		textRanks.parentUIObject = leaderBoardBackground;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			textRanks.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		textRanks.positionFromTopRight(0.85f,0.65f);
		leftarrow2 = UIButton.create(buttonToolkit, "left arrow button 2.png","left arrow button 2.png",0,0,-1);
		leftarrow2.showScaleAnim = true;
		leftarrow2.setSize(leftarrow2.width*1.11f*score_factor,leftarrow2.height*1.072f*score_factor);
		leftarrow2.parentUIObject = leaderBoardBackground;
		leftarrow2.positionFromTopLeft(0.815f,0.41f);
		leftarrow2.setName("LeftArrow2");
		leftarrow2.hidden = true;
		leftarrow2.onTouchUpInside += button_Action;
		leftarrow2.touchDownSound = buttonSound;
		
		rankText = text3.addTextInstance(rankName[0],0,0,1,0);
		rankText.color = GlobalScript.orangeNameColor;
		rankText.parentUIObject = leaderBoardBackground;
		if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
			rankText.scale = new Vector3(1.1f, 1.1f, 1.1f);
		}
		rankText.positionFromTopLeft(0.85f,0.42f+(0.32f*leaderBoardBackground.width-rankText.width)/2f/leaderBoardBackground.width);
		
		rightarrow2 = UIButton.create(buttonToolkit, "right arrow button 2.png","right arrow button 2.png",0,0,-1);
		rightarrow2.showScaleAnim = true;
		rightarrow2.setSize(rightarrow2.width*1.11f*score_factor,rightarrow2.height*1.072f*score_factor);
		rightarrow2.parentUIObject = leaderBoardBackground;
		rightarrow2.positionFromTopLeft(0.815f,0.73f);
		rightarrow2.setName("RightArrow2");
		rightarrow2.onTouchUpInside += button_Action;
		rightarrow2.touchDownSound = buttonSound;
		
		UIButton sectionC = UIButton.create(buttonToolkit, "Speed up button.png","Speed up button.png",0,0);
		sectionC.showScaleAnim = true;
		sectionC.setSize(sectionB.width*0.9f* score_factor,sectionB.height*1.2f* score_factor);
		sectionC.parentUIObject = leaderBoardBackground;		
		sectionC.positionFromBottomRight(0.03f*pos_factor, 0.02f);
		sectionC.setName("save");
		sectionC.touchDownSound = buttonSound;
		sectionC.onTouchUpInside += button_Action;
		
		
		UITextInstance  save = text3.addTextInstance("SAVE",0,0,1f* score_factor,0);
		save.color = GlobalScript.creamColor;
		
		save.parentUIObject = sectionC;
		save.positionCenter();

		selected = 1;
		LeaderBoardParsing.show_loading_icon = false;
}
	
	public void save_data()
	{
		myDic.Clear();
		string inputsting;
		myDic.Add("name",stringPlatoonName);
		myDic.Add("symbol",platooSymbols[pltoonSymbolSelected]);
		myDic.Add("tag_line",stringLagLine);
		myDic.Add("type",platoonTypes[platoonNo]);
		myDic.Add("min_rank_required",rankName[rankNo]);
		
		
		inputsting = MiniJSON.jsonEncode(myDic); //input the string into JSON encoder
		Hashtable data = inputsting.hashtableFromJson();
		
		
		createdPlatoonName =data["name"].ToString();
		StartCoroutine(DataToURL(inputsting,"0"));	

	}
	public void save_Edited_data()
	{
		Hashtable platoon = (Hashtable)PlatonDetails["data"];
		myDic.Clear();
		string platoonid = platoon["id"].ToString();
		myDic.Add("legion_symbol",platooSymbols[pltoonSymbolSelected]);
		myDic.Add("legion_tag_line",stringLagLine);
		myDic.Add("legion_type", platoonTypes[platoonNo]);
		myDic.Add("min_rank_required", rankName[rankNo]);
		string inputsting;
		inputsting = MiniJSON.jsonEncode(myDic); //input the string into JSON encoder
		StartCoroutine(DataToURLEdit(inputsting,platoonid));	
		
	}
	
	public IEnumerator DataToURL(string json_data, string legionid)
	{  
	    string uid = AppPrefsNew.GetString("UID", string.Empty);
		WWWForm form = new WWWForm();
		form.AddField("device_id", uid);
		form.AddField("legion_id", legionid);
		form.AddField("json", json_data);
		
		WWW www = new WWW(ServerUrls.url_CreateLegion, form);		
		yield return www;  
		if (string.IsNullOrEmpty(www.error)) 
			{
				if(muNewProfile.platoon == null)
				{
					Destroy(gameObject);
					Destroy(GameObject.Find("ShowChat(Clone)"));
					LeaderBoardParsing.storageTable1 = null;
					LeaderBoardParsing.storageTable2 = null;
					LeaderBoardParsing.storageTabel3 = null;
					LeaderBoardParsing.storageTabel4 = null;
					LeaderBoardParsing.storageTabel5 = null;
					LeaderBoardParsing.storageTable1 = null;
		 			muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
					muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
					
				}
			}
		else
			LeaderBoardParsing.destroy_number = 1;
		www.Dispose();
		www = null;
	}
	
	//---------------- url to edit the Platoon

	public IEnumerator DataToURLEdit(string json_data,string legionid)
	{
		WWWForm form = new WWWForm();
		
		string uid = AppPrefsNew.GetString("UID", string.Empty);
		form.AddField("device_id",uid);
		form.AddField("legion_id",legionid);
		form.AddField("json",json_data);
		
		WWW www = new WWW(ServerUrls.url_CreateLegion, form);	
		
		yield return www;  
		if (string.IsNullOrEmpty(www.error)) {
			if(muNewProfile.platoon == null)
			{
				Destroy(gameObject);
				Hashtable platoon = (Hashtable)PlatonDetails["data"];
				LeaderBoardParsing.storageTable1 = null;
				LeaderBoardParsing.storageTable2 = null;
				LeaderBoardParsing.storageTabel3 = null;
				LeaderBoardParsing.storageTabel4 = null;
				LeaderBoardParsing.storageTabel5 = null;
				Destroy(GameObject.Find("ShowChat(Clone)"));
				LeaderBoardParsing.storageTable1 = null;
				
	 			muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
				muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
				
			}
		}
		else
			LeaderBoardParsing.destroy_number = 1;
		www.Dispose();
		www = null;
	}
	
	
	public void button_Action(UIButton sender)
	{ 
		if(!disable_click) {
			if(sender.Name == "save")
			{
				if(stringPlatoonName.Trim() == string.Empty)
				{
					GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
			      	notification.GetComponent<NotificationScreenScript>().infoPopup("Sorry","Please Enter Legion Name");	
			   	}
				else if(stringPlatoonName.Length< 4) {
			      	GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
			      	notification.GetComponent<NotificationScreenScript>().infoPopup("Sorry","Minimum four characters are required.");	
				}
				else
				{
					
					disable_click = true;
					
					LeaderBoardParsing.show_loading_icon = true;
					if(keyboard != null)
					{
						keyboard.active = false;
						keyboard = null;
					}
					if(keyboardTag != null)
					{
						keyboardTag.active = false;
						keyboardTag = null;
					}
					
					if(stringPlatoonName.Trim() != string.Empty)
					save_data(); 

				}
			}
			else if(sender.Name == "Editsave")
			{
				if(stringPlatoonName.Trim() == string.Empty)
				{
					GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
			      	notification.GetComponent<NotificationScreenScript>().infoPopup("Sorry","Please Enter Legion Name");	
			   	}
				else if(stringPlatoonName.Length < 4) {
			      	GameObject notification = Instantiate(Resources.Load("Notification")) as GameObject;
			      	notification.GetComponent<NotificationScreenScript>().infoPopup("Sorry","Please Enter a valid Legion Name. Minimum four characters are required.");	
				}
				else
				{
					
					disable_click = true;
					
					LeaderBoardParsing.show_loading_icon = true;
					if(keyboard != null)
					{
						keyboard.active = false;
						keyboard = null;
					}
					if(keyboardTag != null)
					{
						keyboardTag.active = false;
						keyboardTag = null;
					}
					
					if(stringPlatoonName.Trim() != string.Empty)
					save_Edited_data(); 

				}
			}
			else if(sender.Name == "cancelEdit")
			{
				Destroy(gameObject);
				muNewProfile.platoon = Instantiate(Resources.Load("PlatoonProfile")) as GameObject;
				muNewProfile.platoon.SendMessage("myPlatoon",SendMessageOptions.DontRequireReceiver);
				
			}
			
			
			else if(sender.Name == "edit")
			{
				
					if(keyboard != null)
					{
						keyboard.active = false;
						keyboard = null;
					}
					if(keyboardTag != null)
					{
						keyboardTag.active = false;
						keyboardTag = null;
					}
				
	 			display_info = false;
	 			buttonToolkit.enabled = false;
				GameObject editname = Instantiate(Resources.Load("EditName")) as GameObject;
				editname.transform.parent = gameObject.transform;
				Hashtable platoon = (Hashtable)PlatonDetails["data"];
				EditName.editplatoonName = platoon;
			}
			else if(sender.Name == "DummyPlatooNameBtn") {
				TouchScreenKeyboard.hideInput = false;
				if(keyboard == null || !TouchScreenKeyboard.visible) {
					keyboard = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default, false, false, false, false, "Legion Name");
				}
				keyboard.text = stringPlatoonName;
				if(keyboardTag != null) {
					keyboardTag = null;
				}
			} else if(sender.Name == "DummyTagLineBtn") {
				TouchScreenKeyboard.hideInput = false;
				if(keyboardTag == null || !TouchScreenKeyboard.visible) {
					keyboardTag = TouchScreenKeyboard.Open("");
				}
				keyboardTag.text = stringLagLine;
				if(keyboard != null) {
					keyboard = null;
				}
			}
			else if(sender.Name == "browse")
			{
				buttonToolkit.enabled = false;
				browseSymbolUsed = false;
				display_info = false;
				GameObject Browse = Instantiate(Resources.Load("BrowseButton")) as GameObject;
			}
			else if(sender.Name == "LeftArrow1")
			{
				platoonNo = platoonNo - 1;
				if(platoonNo < 0)
					platoonNo = platoonTypes.Length -1;
				
				PlatoonTypeText.destroy();
					
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
					PlatoonTypeText = text3.addTextInstance(platoonTypes[platoonNo],0,0,1.1f,0);
				} else {
					PlatoonTypeText = text3.addTextInstance(platoonTypes[platoonNo],0,0,1f,0);
				}
				PlatoonTypeText.color = GlobalScript.orangeNameColor;
				PlatoonTypeText.parentUIObject = leaderBoardBackground;
				PlatoonTypeText.positionFromTopLeft(0.7f,0.42f+(0.32f*leaderBoardBackground.width-PlatoonTypeText.width)/2f/leaderBoardBackground.width);
				 
			}
			else if(sender.Name == "RightArrow1")
			{
				platoonNo = platoonNo + 1;
				if(platoonNo > platoonTypes.Length - 1)
					platoonNo = 0;
				
					
				PlatoonTypeText.destroy();
				if(SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_iphone5" || SceneLoader.DEVICEFACTOR == "_iphone6p" || SceneLoader.DEVICEFACTOR == "_iphone6") {
					PlatoonTypeText = text3.addTextInstance(platoonTypes[platoonNo],0,0,1.1f,0);
				} else {
					PlatoonTypeText = text3.addTextInstance(platoonTypes[platoonNo],0,0,1f,0);
				}
				PlatoonTypeText.color = GlobalScript.orangeNameColor;
				PlatoonTypeText.parentUIObject = leaderBoardBackground;
				PlatoonTypeText.positionFromTopLeft(0.7f,0.42f+(0.32f*leaderBoardBackground.width-PlatoonTypeText.width)/2f/leaderBoardBackground.width);
				
			}
			else if(sender.Name == "LeftArrow2")
			{
				rankNo = rankNo - 1;
				if(rankNo <= 0) {
					rankNo = 0;
					leftarrow2.hidden = true;					
				}
				if(rightarrow2.hidden) {
					rightarrow2.hidden = false;
				}
				
				rankText.destroy();
				
				rankText = text3.addTextInstance(rankName[rankNo],0,0,1,0);
				rankText.color = GlobalScript.orangeNameColor;
				rankText.parentUIObject = leaderBoardBackground;
				rankText.positionFromTopLeft(0.85f,0.42f+(0.32f*leaderBoardBackground.width-rankText.width)/2f/leaderBoardBackground.width);

 			} else if(sender.Name == "RightArrow2") {
				rankNo = rankNo + 1;
				if(rankNo >= rankName.Length-1){
					rankNo = rankName.Length-1;
					rightarrow2.hidden = true;					
				}
				if(leftarrow2.hidden) {
					leftarrow2.hidden = false;
				}
				
				rankText.destroy();
				
				rankText = text3.addTextInstance(rankName[rankNo],0,0,1,0);
				rankText.color = GlobalScript.orangeNameColor;
				rankText.parentUIObject = leaderBoardBackground;
				rankText.positionFromTopLeft(0.85f,0.42f+(0.32f*leaderBoardBackground.width-rankText.width)/2f/leaderBoardBackground.width);

			}
		}
		
	}
	
	void OnGUI() {
		if(buttonToolkit.useOutsideTouchControl) {
			return;
		}
		GUI.depth = depth;
		if(display_info && selected == 1)
		{
			if(!buttonToolkit.enabled) {
				buttonToolkit.enabled = true;
			}
			
			GUI.skin = mySkin;
			GUI.color = GlobalScript.creamColor;
			GUI.Label(new Rect(leaderBoardBackground.position.x,-leaderBoardBackground.position.y+leaderBoardBackground.height*0.04f,leaderBoardBackground.width,leaderBoardBackground.height*0.94f),"CREATE LEGION",mySkin.customStyles[3]);
			GUI.color = new Color(255,255,255);
			GUI.color = Color.black;
			
			blink_count += Time.deltaTime;
			if(blink_count >= 2f) {
				blink_count = 0f;
				blink_coursr = "";
			} else if(blink_count > 1f) {
				blink_coursr = "l";
			}
			
			if (keyboard != null) {
				if(keyboard.text.Length > 15)
				{
					keyboard.text = keyboard.text.Remove(15);
				}	
				if(keyboard.text == string.Empty && stringPlatoonName.Length > 1) {
					keyboard.text = stringPlatoonName;
				}
				
				stringPlatoonName = keyboard.text;				
				
						
				GUI.color = Color.black;
				
				OFT.Label(new Rect(platoon_tab.position.x + 20,-platoon_tab.position.y+ (5 * device_int),platoon_tab.width*0.76f,platoon_tab.height*.85f),keyboard.text,mySkin.customStyles[8]);

				GUI.color = Color.blue;

				OFT.Label(new Rect(platoon_tab.position.x + 20+mySkin.customStyles[8].CalcSize(new GUIContent(keyboard.text)).x,-platoon_tab.position.y+ (5 * device_int),platoon_tab.width*0.76f,platoon_tab.height*.85f),blink_coursr,mySkin.customStyles[8]);

				GUI.color = Color.white;
			} else {
				GUI.color = GlobalScript.creamColor;
				OFT.Label(new Rect(platoon_tab.position.x + 20,-platoon_tab.position.y + (5 * device_int),platoon_tab.width*0.79f,platoon_tab.height*.85f),stringPlatoonName,mySkin.customStyles[8]);
				GUI.color = GlobalScript.creamColor;
			}
			
			if(keyboardTag != null) {
				GUI.color = Color.black;
				if(keyboardTag.text.Length > 60)
				{
					keyboardTag.text = keyboardTag.text.Remove(60);
				}
				if(keyboardTag.text == string.Empty && stringLagLine.Length > 1) {
					keyboardTag.text = stringLagLine;
				}
				stringLagLine =keyboardTag.text;
				GUI.color = Color.black;
			    
				OFT.Label(new Rect(tagLine_tab.position.x + 20,-tagLine_tab.position.y+ (5 * device_int),tagLine_tab.width*0.9f,tagLine_tab.height*.85f),keyboardTag.text+string.Format("<color=blue>{0}</color>",blink_coursr),mySkin.customStyles[13]);
			
			}
			else {
				
			 
				GUI.color = Color.black;
				GUI.color = Color.black;
			    
				OFT.Label(new Rect(tagLine_tab.position.x + 20,-tagLine_tab.position.y+ (5 * device_int),tagLine_tab.width*0.9f,tagLine_tab.height*.85f),stringLagLine,mySkin.customStyles[13]);
			}
		}

   		if(display_info && selected == 4)
		{
			if(!buttonToolkit.enabled) {
				buttonToolkit.enabled = true;
			}
			
			GUI.skin = mySkin;

			blink_count += Time.deltaTime;
			if(blink_count >= 2f) {
				blink_count = 0f;
				blink_coursr = "";
			} else if(blink_count > 1f) {
				blink_coursr = "l";
			}

			GUI.color = GlobalScript.creamColor;
			GUI.Label(new Rect(leaderBoardBackground.position.x,-leaderBoardBackground.position.y+leaderBoardBackground.height*0.04f,leaderBoardBackground.width,leaderBoardBackground.height*0.94f),"EDIT LEGION",mySkin.customStyles[3]);
			GUI.color = new Color(255,255,255);

			if (keyboard != null) {
				if(keyboard.text.Length > 20)
				{
					keyboard.text = keyboard.text.Remove(20);
				}	
				
				stringPlatoonName = keyboard.text;
				
				GUI.color = Color.black;
				OFT.Label(new Rect(platoon_tab.position.x + 20,-platoon_tab.position.y+ (5 * device_int),platoon_tab.width*0.76f,platoon_tab.height*.85f),keyboard.text,mySkin.customStyles[7]);
				GUI.color = Color.blue;
				OFT.Label(new Rect(platoon_tab.position.x + 20+mySkin.customStyles[7].CalcSize(new GUIContent(keyboard.text)).x,-platoon_tab.position.y+ 5 * device_int,platoon_tab.width*0.76f,platoon_tab.height*.85f),blink_coursr,mySkin.customStyles[8]);
				GUI.color = Color.white;
				
			}
			else
			{
				GUI.color = GlobalScript.creamColor;
				OFT.Label(new Rect(platoon_tab.position.x,-platoon_tab.position.y+ 5 * device_int,platoon_tab.width*0.76f,platoon_tab.height*.85f),stringPlatoonName,mySkin.customStyles[8]);
			}
				
			if(keyboardTag != null) {
				if(keyboardTag.text.Length > 60)
				{
					keyboardTag.text = keyboardTag.text.Remove(60);
				}
				stringLagLine =keyboardTag.text;
				
				GUI.color = Color.black;
			    
				OFT.Label(new Rect(tagLine_tab.position.x + 20,-tagLine_tab.position.y+ 5 * device_int,tagLine_tab.width*0.9f,tagLine_tab.height*.85f),keyboardTag.text+string.Format("<color=blue>{0}</color>",blink_coursr),mySkin.customStyles[13]);
			
			}
			else {
				
			 
				GUI.color = Color.black;
				GUI.color = Color.black;
			    
				OFT.Label(new Rect(tagLine_tab.position.x + 20,-tagLine_tab.position.y+ 5 * device_int,tagLine_tab.width*0.9f,tagLine_tab.height*.85f),stringLagLine,mySkin.customStyles[13]);
			}
 			
		}
		
 	}
	
	void Update()
	{
		if(keyboard != null && TouchScreenKeyboard.visible)
		{
#if UNITY_EDITOR || UNITY_FLASH
			if (Input.GetMouseButtonDown(0))
#else
			if (Input.GetMouseButtonDown(0) || Input.touchCount > 0)
#endif
			{
				var Location = Input.touchCount > 0 ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
				Rect keypad = new Rect(0, TouchScreenKeyboard.area.height, Screen.width, Screen.height - TouchScreenKeyboard.area.height);
				if (keypad.Contains(Location)) {
					keyboard.active = false;
					keyboard = null;
				} 
			}
			else if(keyboard.done)
			{
				keyboard.active = false;
				keyboard = null;
			}
			
		}
		
		else if(keyboard != null && keyboard.done)	
		{
			keyboard.active = false;
			keyboard = null;

		}
		
		
		if(keyboardTag != null && TouchScreenKeyboard.visible)
		{
#if UNITY_EDITOR || UNITY_FLASH
			if (Input.GetMouseButtonDown(0))
#else
			if (Input.GetMouseButtonDown(0) || Input.touchCount > 0)
#endif
			{
				var Location = Input.touchCount > 0 ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
				Rect keypad = new Rect(0, TouchScreenKeyboard.area.height, Screen.width, Screen.height - TouchScreenKeyboard.area.height);
				if (keypad.Contains(Location)) {
					keyboardTag.active = false;
					keyboardTag = null;
				} 
			}
			else if(keyboardTag.done)
			{
				keyboardTag.active = false;
				keyboardTag = null;
			}

		}
		
		else if(keyboardTag != null && keyboardTag.done)	
		{
			keyboardTag.active = false;
			keyboardTag = null;
		}
		
		if(browseSymbolUsed)
		{	
			browseSymbolUsed = false;
			platoon_selected(pltoonSymbolSelected);
		}
		
		
	}
	
	public static bool display_info = true;
	
	
}
