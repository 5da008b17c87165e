/*
 * Builds a level-select menu on UIToolkit sprites: Start lays out two header bars, back and next
 * buttons, five level buttons with number sprites, lock overlays and a sliding selection frame,
 * then fades a black plane out. Touch input stays off from Awake until about 0.7 s after Start,
 * through the Invoke chain playsound then EnableTouch. Tapping a level button moves the frame,
 * swaps which button is full size and stores the index in GlobalScript.level. Back and next fade
 * the plane to black and load another scene 0.8 s later. The static Load flag is raised during the
 * fade-in and cleared during the fade-out.
 */
using UnityEngine;
using System.Collections;

public class Menu2 : MonoBehaviour {

	public UIToolkit buttonToolkit;
	public UIToolkit textToolkit;

	UIButton[] levelbutton;

	UIButton InApp; 
	UIButton plus1;
	UIButton plus2;
	UIButton backbutton;
	UIButton nextbutton;
	UIButton settings1;
	UIButton coin;
	UIButton cash;
	UIButton score;
	UIButton armory;
	UISprite lock1;
	UISprite lock2;
	UISprite lock3;
	UISprite lock4;
	UISprite line1;
	UISprite line2;
	UISprite line3;
	UISprite line4;
	UISprite line5;
	UISprite line6;
	UISprite line7;
	UISprite line8;
	UISprite line9;
	UISprite line10;
	UISprite header1;
	UISprite header2;
	UISprite background1;
	UISprite frame;
	UISprite frameBG;
	UISprite[] no;
	UIText text;
	UIText text1;

	public GameObject center_frame;
	public GameObject Splash;
	public GameObject transparent_black;
	public GameObject black_plane;

	/// <summary>
	/// Five entries, one per level button.
	/// </summary>
	private int[] played=new int[5];
	Color blue;
	private UITextInstance level1;
	/// <summary>
	/// Index into levelbutton of the highlighted button. It starts at 0 to match Start, which draws
	/// button 0 at full scale with the frame over it.
	/// </summary>
	public int selected=0;
	public int current=0;

	public AudioClip SoundClick;
	public AudioClip SoundWhoosh;

	/// <summary>
	/// Blocks all UIToolkit touches before any button exists, so nothing can be tapped while the
	/// scene fades in; EnableTouch turns input back on.
	/// </summary>
	void Awake(){
		UIToolkit.isTouchActive = false;
		Load =false;
	}

	void Start () {

		//**********************************
		//Top Bar Code
	
		//For Header 1
		header1 = UIButton.create(buttonToolkit,"Header 1.png","Header 1.png",0,0);
		header1.positionFromTopLeft(0.005f, 0.04f);
		// Moves the header one unit along z; the buttons later parented to it use this as their
		// reference.
		header1.position += Vector3.forward* 1;

		//Header 2
				header2 = UIButton.create (buttonToolkit, "Header 2.png", "Header 2.png", 0, 0);
				header2.positionFromTopRight (0.005f, 0.04f);
				header2.position += Vector3.forward * 1;

			//For PLus
		plus2 = UIButton.create(buttonToolkit,"Plus sign.png","Plus sign.png",0,0);
		plus2.Name = "plus2";
		plus2.centerize ();
		// Parenting lets positionFromCenter place the plus sign relative to header1 instead of the
		// screen.
		plus2.parentUIObject = header1;
		plus2.positionFromCenter(0f,0.422f);
		plus2.touchDownSound = SoundWhoosh;
		
				//For InApp purchase
		InApp = UIButton.create(buttonToolkit,"Game-center-hero.png","Game-center-hero.png",0,0);
		InApp.Name = "InApp";
		InApp.centerize();
		InApp.parentUIObject = header2;
		InApp.positionFromLeft(0.03f);
		InApp.touchDownSound = SoundWhoosh;

		text = new UIText(textToolkit,"Days_24","Days_24.png");
		text1 = new UIText(textToolkit,"Square_30","Square_30.png");

		//For Splash Screen
		Splash.AddComponent<GUITexture>();
		GUITexture _Splash_GUITexture = Splash.GetComponent<GUITexture>();
        _Splash_GUITexture.texture = Resources.Load("Menu/Level BG") as Texture;
        // set the pixel positions and size of the texture (full screen)
        _Splash_GUITexture.pixelInset = new Rect(-Screen.width / 2,
	                                             -Screen.height / 2,
	                                             Screen.width, Screen.height);

		// Integer division, so on odd screen sizes the half values round down.
		black_plane.transform.position = new Vector3(Screen.width / 2, -Screen.height / 2, -4);
		black_plane.active = true;
		black_plane.GetComponent<Renderer>().material.color = Color.black;
		// Started by name, so the string must match the coroutine method FadeOut.
		StartCoroutine("FadeOut");

		blue = new Color(0.11764706f,0.78431374f,0.98039216f,5);



		//***************************************
		// Lower Bar code

		//For back button
		backbutton = UIButton.create(buttonToolkit,"Back.png","Back_pressed.png",0,0);
		backbutton.Name = "backbutton";
		backbutton.positionFromBottomLeft();
		// Back and next share one handler, which tells them apart by the Name set just above.
		backbutton.onTouchUpInside+=new System.Action<UIButton>(ButtonPressedfornext);
		backbutton.touchDownSound = SoundWhoosh;

		//For next button
		nextbutton = UIButton.create(buttonToolkit,"Next.png","Next_pressed.png",0,0);
		nextbutton.Name = "nextbutton";
		nextbutton.positionFromBottomRight();
		nextbutton.onTouchUpInside+=new System.Action<UIButton>(ButtonPressedfornext);
		nextbutton.touchDownSound = SoundWhoosh;



		frameBG = buttonToolkit.addSprite("Asset tab 5.png",0,0);
		frameBG.positionFromTopLeft(0.65f,0);

		//**************************************
		// Center Frame Code

		UITextInstance cash = text1.addTextInstance("00,000",0f,0f,1f,0,UnityEngine.Color.yellow);
		cash.alignMode = UITextAlignMode.Center;
		cash.parentUIObject = header1;
		cash.positionFromTopLeft(0.25f,0.13f);
		setdigits(cash,3456,5);

		int casshh = 62522;
		
		UITextInstance casshlabel = text1.addTextInstance("000,000",0f,0f,1f,0,UnityEngine.Color.white);
		casshlabel.alignMode = UITextAlignMode.Center;
		casshlabel.parentUIObject = header1;
		casshlabel.positionFromTopLeft(0.25f,0.55f);
		// 62522 with six digits becomes "062,522".
		setdigits(casshlabel,casshh,6);

		UITextInstance highscore = text1.addTextInstance("000,000",0f,0f,1f,0,UnityEngine.Color.grey);
		highscore.alignMode = UITextAlignMode.Center;
		highscore.parentUIObject = header2;
		highscore.positionFromTopLeft(0.25f,0.35f);
		setdigits(highscore,7478,6);

		//Level Buttons

		//For LevelButtons

		levelbutton = new UIButton[5];

		levelbutton[0] = UIButton.create(buttonToolkit,"Bullet.png","Bullet.png",0,0);
		levelbutton[0].Name = "levelbutton";
		// Gap between level buttons at a 1024-pixel-wide screen. Below it is scaled by
		// Screen.width/1024, e.g. 10 pixels at 2048.
		float space = 5;

		levelbutton[0].positionFromTopLeft(0.687f,0.01f);
		levelbutton[0].onTouchUpInside+=new System.Action<UIButton>(ButtonPressedforlevelbuttons);
		levelbutton[0].touchDownSound = SoundClick;

		levelbutton[1] = UIButton.create(buttonToolkit,"Bullet.png","Bullet.png",0,0);
		levelbutton[1].Name = "levelbutton2";
		// Each button starts where the previous one ends, plus the scaled gap, so the row grows
		// rightward from levelbutton[0].
		levelbutton[1].position = levelbutton[0].position + Vector3.right * (levelbutton[0].width + space * Screen.width/1024);
		levelbutton[1].onTouchUpInside+=new System.Action<UIButton>(ButtonPressedforlevelbuttons);
		levelbutton[1].touchDownSound = SoundClick;
		
		levelbutton[2] = UIButton.create(buttonToolkit,"Bullet.png","Bullet.png",0,0);
		levelbutton[2].Name = "levelbutton3";
		levelbutton[2].position = levelbutton[1].position + Vector3.right * (levelbutton[1].width + space * Screen.width/1024);
		levelbutton[2].onTouchUpInside+=new System.Action<UIButton>(ButtonPressedforlevelbuttons);
		levelbutton[2].touchDownSound = SoundClick;

		levelbutton[3] = UIButton.create(buttonToolkit,"Bullet.png","Bullet.png",0,0);
		levelbutton[3].Name = "levelbutton4";
		levelbutton[3].position = levelbutton[2].position + Vector3.right * (levelbutton[2].width + space * Screen.width/1024);
		levelbutton[3].onTouchUpInside+=new System.Action<UIButton>(ButtonPressedforlevelbuttons);
		levelbutton[3].touchDownSound = SoundClick;

		levelbutton[4] = UIButton.create(buttonToolkit,"Bullet.png","Bullet.png",0,0);
		levelbutton[4].Name = "levelbutton5";
		levelbutton[4].position = levelbutton[3].position + Vector3.right * (levelbutton[3].width + space * Screen.width/1024);
		levelbutton[4].onTouchUpInside+=new System.Action<UIButton>(ButtonPressedforlevelbuttons);
		levelbutton[4].touchDownSound = SoundClick;





		no = new UISprite[10];
		
		no[0] = buttonToolkit.addSprite("0.png",0,0);
		// The "0" sprite sits at width/1.4 (about 0.71 of the width) and the 1 to 5 sprite at
		// width/1.2 (about 0.83), so both sit side by side below-right of their button.
		no[0].position = levelbutton[0].position + Vector3.right * levelbutton[0].width/1.4f + Vector3.down * levelbutton[0].height/1.5f;
		no[1] = buttonToolkit.addSprite("0.png",0,0);
		no[1].position = levelbutton[1].position + Vector3.right * levelbutton[1].width/1.4f + Vector3.down * levelbutton[1].height/1.5f;
		no[2] = buttonToolkit.addSprite("0.png",0,0);
		no[2].position = levelbutton[2].position + Vector3.right * levelbutton[2].width/1.4f + Vector3.down * levelbutton[2].height/1.5f;
		no[3] = buttonToolkit.addSprite("0.png",0,0);
		no[3].position = levelbutton[3].position + Vector3.right * levelbutton[3].width/1.4f + Vector3.down * levelbutton[3].height/1.5f;
		no[4] = buttonToolkit.addSprite("0.png",0,0);
		no[4].position = levelbutton[4].position + Vector3.right * levelbutton[4].width/1.4f + Vector3.down * levelbutton[4].height/1.5f;

		no[5] = buttonToolkit.addSprite("1.png",0,0);
		no[5].position = levelbutton[0].position + Vector3.right * levelbutton[0].width/1.2f + Vector3.down * levelbutton[0].height/1.5f;
		no[6] = buttonToolkit.addSprite("2.png",0,0);
		no[6].position = levelbutton[1].position + Vector3.right * levelbutton[1].width/1.2f + Vector3.down * levelbutton[1].height/1.5f;
		no[7] = buttonToolkit.addSprite("3.png",0,0);
		no[7].position = levelbutton[2].position + Vector3.right * levelbutton[2].width/1.2f + Vector3.down * levelbutton[2].height/1.5f;
		no[8] = buttonToolkit.addSprite("4.png",0,0);
		no[8].position = levelbutton[3].position + Vector3.right * levelbutton[3].width/1.2f + Vector3.down * levelbutton[3].height/1.5f;
		no[9] = buttonToolkit.addSprite("5.png",0,0);
		no[9].position = levelbutton[4].position + Vector3.right * levelbutton[4].width/1.2f + Vector3.down * levelbutton[4].height/1.5f;
		
		
		//For locks on locked levels
		lock1 = buttonToolkit.addSprite("Lock.png",0,0);
		lock1.color = new Color(lock1.color.r,lock1.color.g,lock1.color.b,1);
		// Centres the lock horizontally on levelbutton[1] and offsets it vertically by half the
		// gap between 0.83 of the button height and the lock height. Only lock1 wraps that gap in
		// Mathf.Abs.
		lock1.position = levelbutton[1].position + Vector3.right * (levelbutton[1].width - lock1.width)/2 - Vector3.up * (Mathf.Abs(levelbutton[1].height/1.2f - lock1.height)/2);
		// Parenting makes the lock follow its button as the button is moved or scaled.
		lock1.parentUIObject = levelbutton[1];

		
		lock2 = buttonToolkit.addSprite("Lock.png",0,0);
		lock2.color = new Color(lock2.color.r,lock2.color.g,lock2.color.b,1);
		lock2.position = levelbutton[2].position + Vector3.right * (levelbutton[2].width - lock2.width)/2 - Vector3.up * (levelbutton[2].height/1.2f - lock2.height)/2;
		lock2.parentUIObject = levelbutton[2];
		lock3 = buttonToolkit.addSprite("Lock.png",0,0);
		lock3.color = new Color(lock3.color.r,lock3.color.g,lock3.color.b,1);
		lock3.position = levelbutton[3].position + Vector3.right * (levelbutton[3].width - lock3.width)/2 - Vector3.up * (levelbutton[3].height/1.2f - lock3.height)/2;
		lock3.parentUIObject = levelbutton[3];
		lock4 = buttonToolkit.addSprite("Lock.png",0,0);
		lock4.color = new Color(lock4.color.r,lock4.color.g,lock4.color.b,1);
		lock4.position = levelbutton[4].position + Vector3.right * (levelbutton[4].width - lock4.width)/2 - Vector3.up * (levelbutton[4].height/1.2f - lock4.height)/2;
		lock4.parentUIObject = levelbutton[4];

		// For pressing and not pressing levelbuttons
		levelbutton[0].autoRefreshPositionOnScaling = false;
		levelbutton[0].centerize ();
		levelbutton[0].scaleTo(0.0001f,new Vector3(1f,1f,1f),Easing.Exponential.easeOut);
		levelbutton[1].autoRefreshPositionOnScaling = false;
		levelbutton[1].centerize ();
		levelbutton[1].scaleTo(0.0001f,new Vector3(0.8f,0.8f,1f),Easing.Exponential.easeOut);
		levelbutton[2].autoRefreshPositionOnScaling = false;
		levelbutton[2].centerize ();
		levelbutton[2].scaleTo(0.0001f,new Vector3(0.8f,0.8f,1f),Easing.Exponential.easeOut);
		levelbutton[3].autoRefreshPositionOnScaling = false;
		levelbutton[3].centerize ();
		levelbutton[3].scaleTo(0.0001f,new Vector3(0.8f,0.8f,1f),Easing.Exponential.easeOut);
		levelbutton[4].autoRefreshPositionOnScaling = false;
		levelbutton[4].centerize ();
		levelbutton[4].scaleTo(0.0001f,new Vector3(0.8f,0.8f,1f),Easing.Exponential.easeOut);

		//***************************
		//For Setting lock

		lock1.positionCenter();
		lock2.positionCenter();
		lock3.positionCenter();
		lock4.positionCenter();
	
		//*******************************
		//For Frame

		frame = buttonToolkit.addSprite("Slider5.png",0,0);
		frame.centerize();
		// The frame starts on button 0, matching selected = 0.
		frame.position = levelbutton[0].position;
		// Touch comes back 0.2 s plus 0.5 s after Start, through playsound and then EnableTouch.
		Invoke("playsound",0.2f);

	}

	IEnumerator FadeOut(){
		float alpha = 1.0f;
		// Alpha falls by deltaTime/2 each frame, so the fade takes about 2 s. Load turns true once
		// alpha drops below 0.8, about 0.4 s in.
		while(alpha > 0.0f) {
			black_plane.GetComponent<Renderer>().material.color = new Color(0.0f,0.0f,0.0f,alpha);
			alpha -= Time.deltaTime/2;
			yield return null;
			if(alpha<0.8f)
			{Load = true;}
		}
		// The loop can exit with a slightly negative alpha, so the colour is set to exactly 0
		// here.
		black_plane.GetComponent<Renderer>().material.color = new Color(0.0f,0.0f,0.0f,0.0f);
	}
	public void playsound(){
		Invoke("EnableTouch",0.5f);
	}

	public void EnableTouch(){
		UIToolkit.isTouchActive = true;
	}

	/// <summary>
	/// Writes casshh into number2 as a zero-padded string of maxdigit digits, with commas every
	/// three digits from the right. Digits above maxdigit are dropped, e.g. 1234567 with 6 gives
	/// "234,567".
	/// </summary>
	public void setdigits(UITextInstance number2,int casshh,int maxdigit=7 )

	{
		// Walks the existing text sprites from the right end, since digits are counted from least
		// significant.
		int SpriteIndex = number2.textSprites.Count - 1;
		int i = 0;
		int cash= casshh;
		
		//Make all Numbers Black
		number2.setColorForAllLetters(new Color(0.2f,0.2f,0.2f));
		//Color the Digit 
		while(cash>0)
		{
			number2.textSpriteAtIndex(SpriteIndex--).color = new Color(1,1,1);
			i++;
			cash = cash/10;
			if(i%3==0 && cash>0)
			{
				number2.textSpriteAtIndex(SpriteIndex--).color = new Color(1,1,1);
			}
			
		}
		
		
		int newcash = casshh;
		string number = string.Empty;
		int maxd = maxdigit;
		Debug.Log("maxd :"+maxd);

		int remaining=0;
		bool flag = false;
		// Takes three digits per pass while at least three digit slots remain. The last partial
		// group takes two or one digits, chosen by maxd%3 before the subtraction.
		while(maxd >0 )
		{
			remaining = maxd%3;
			maxd =maxd-3;
			
			// Trace for 3456 with maxdigit 5: maxd becomes 2, giving "456" with newcash 3. The
			// next pass has remaining 2 and maxd -1, so "03" is prefixed and the result is
			// "03,456".
			if(maxd>=0)
			{
				int nm = newcash % 1000;
				// flag is false only for the first, rightmost group, so no trailing comma is
				// added.
				if(!flag)
				{ number = string.Format("{0:000}",nm) + number;
					
				}
				else{
					number = string.Format("{0:000}",nm) + ","+ number;
					
				}
				newcash = newcash/1000;
				flag = true;
				
			}
			else if(remaining>1)
			{
				
				int nm = newcash % 100;
				if(!flag)
				{
					number = string.Format("{0:00}",nm) + number;
					
				}
				else{
					number = string.Format("{0:00}",nm) + ","+ number;
					
				}
				// Dividing by 1000 here has no visible effect, because this branch always runs on
				// the last pass.
				newcash = newcash/1000;
				flag = true;
			}
			else if(remaining>0)
			{
				
				int nm = newcash % 10;
				if(!flag)
				{
					number = string.Format("{0:0}",nm) + number;
					
				}
				else{
					number = string.Format("{0:0}",nm) + ","+ number;
					
				}
				newcash = newcash/1000;
				flag = true;
			}
		}
		
		// The text is set after the colouring above, which used the sprites that were present
		// before.
		number2.text = number;
	}
	void ButtonPressedforlevelbuttons(UIButton test)
	{
		// Each branch matches a Name set in Start and is skipped when that button is already
		// selected, so re-tapping the current level does nothing. GlobalScript.level gets the same
		// index as selected.
		if(test.Name == "levelbutton" && selected !=0)
		{
			GlobalScript.level = 0;
			levelbutton[selected].autoRefreshPositionOnScaling = false;
			// The old button shrinks back to 0.8 before selected changes. The two lines must stay
			// in this order, or the new button would be shrunk instead.
			levelbutton[selected].scaleTo(0.5f,new Vector3(0.8f,0.8f,1f),Easing.Exponential.easeOut);
			frame.positionTo(1f,test.position,Easing.Exponential.easeOut);
			selected = 0;
			levelbutton[selected].autoRefreshPositionOnScaling = false;
			levelbutton[selected].scaleTo(0.5f,new Vector3(1f,1f,1f),Easing.Exponential.easeOut);
		}
		else if(test.Name == "levelbutton2" && selected !=1)
		{
			GlobalScript.level = 1;
			levelbutton[selected].autoRefreshPositionOnScaling = false;
			levelbutton[selected].scaleTo(0.5f,new Vector3(0.8f,0.8f,1f),Easing.Exponential.easeOut);
			frame.positionTo(1f,test.position,Easing.Exponential.easeOut);
			selected = 1;
			levelbutton[selected].autoRefreshPositionOnScaling = false;
			levelbutton[selected].scaleTo(0.5f,new Vector3(1f,1f,1f),Easing.Exponential.easeOut);
		}
		else if(test.Name == "levelbutton3" && selected !=2)
		{
			GlobalScript.level = 2;
			levelbutton[selected].autoRefreshPositionOnScaling = false;
			levelbutton[selected].scaleTo(0.5f,new Vector3(0.8f,0.8f,1f),Easing.Exponential.easeOut);
			frame.positionTo(1f,test.position,Easing.Exponential.easeOut);
			selected = 2;
			levelbutton[selected].autoRefreshPositionOnScaling = false;
			levelbutton[selected].scaleTo(0.5f,new Vector3(1f,1f,1f),Easing.Exponential.easeOut);
		}
		else if(test.Name == "levelbutton4" && selected !=3)
		{
			GlobalScript.level = 3;
			levelbutton[selected].autoRefreshPositionOnScaling = false;
			levelbutton[selected].scaleTo(0.5f,new Vector3(0.8f,0.8f,1f),Easing.Exponential.easeOut);
			frame.positionTo(1f,test.position,Easing.Exponential.easeOut);
			selected = 3;
			levelbutton[selected].autoRefreshPositionOnScaling = false;
			levelbutton[selected].scaleTo(0.5f,new Vector3(1f,1f,1f),Easing.Exponential.easeOut);
		}
		else if(test.Name == "levelbutton5" && selected !=4)
		{
			GlobalScript.level = 4;
			levelbutton[selected].autoRefreshPositionOnScaling = false;
			levelbutton[selected].scaleTo(0.5f,new Vector3(0.8f,0.8f,1f),Easing.Exponential.easeOut);
			frame.positionTo(1f,test.position,Easing.Exponential.easeOut);
			selected = 4;
			levelbutton[selected].autoRefreshPositionOnScaling = false;
			levelbutton[selected].scaleTo(0.5f,new Vector3(1f,1f,1f),Easing.Exponential.easeOut);
		}
	}

	void ButtonUnPressedforlevelbuttons(UIButton test)
	{

	}

	void ButtonPressedForHeader(UIButton test)
	{
		test.autoRefreshPositionOnScaling = false;
		// Grows the tapped button from scale 1 to 1.1 over 0.5 s. ButtonUnPressedForHeader plays
		// the reverse.
		test.scaleFromTo(0.5f,new Vector3(1f,1f,1f),new Vector3(1.1f,1.1f,1f),Easing.Exponential.easeOut);
	}
	
	void ButtonUnPressedForHeader(UIButton test)
	{
		test.autoRefreshPositionOnScaling = false;
		test.scaleFromTo(0.5f,new Vector3(1.1f,1.1f,1f),new Vector3(1f,1f,1f),Easing.Exponential.easeOut);
	}

	void ButtonPressedfornext(UIButton test)
	{
		if(test.Name.Equals("nextbutton"))
		{
			// Shows the plane again so changeAlpha can fade it from transparent to black over the
			// menu.
			black_plane.active = true;
			Material BlackFade = black_plane.GetComponent<Renderer>().material;
			StartCoroutine(changeAlpha(BlackFade));
			// The scene load is timed on its own 0.8 s and does not wait for the fade to finish.
			Invoke("loadScene",0.8f);
		}
		else if(test.Name.Equals("backbutton"))
		{
			black_plane.active = true;
			Material BlackFade = black_plane.GetComponent<Renderer>().material;
			StartCoroutine(changeAlpha(BlackFade));
			Invoke("loadScene1",0.8f);
		}
	}

	IEnumerator changeAlpha(Material tex){
		// Resets alpha to 0 first, so the fade starts from clear whatever FadeOut left behind.
		tex.color = new Color(tex.color.r,tex.color.g,tex.color.b,0);
		
		while(tex.color.a < 1.0f)
		{
			// Lerping toward 1.3 instead of 1.0 lets alpha actually pass 1.0 and end the loop; a
			// target of exactly 1.0 would only be approached. Load turns false once alpha passes
			// 0.9.
			tex.color = new Color(tex.color.r,tex.color.g,tex.color.b,Mathf.Lerp(tex.color.a, 1.3f, 2f * Time.deltaTime));
			yield return null;
			if(tex.color.a>0.9f)
			{Load = false;}
		}
	}

	private void loadScene()
	{
		Debug.Log("LoadScene");
		// Invoked by name from ButtonPressedfornext; the string "loadScene" there must match this
		// method.
		Application.LoadLevel("Menu3");
	}
	private void loadScene1()
	{
		Debug.Log("LoadScene1");
		Application.LoadLevel("Menu1");
	}

	/// <summary>
	/// Static, so it keeps its value across scene loads. Awake resets it and the two fade
	/// coroutines change it.
	/// </summary>
	public static bool Load = false;

	void Update () {
	}
	

}
