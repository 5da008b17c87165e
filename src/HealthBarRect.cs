/*
 * Shows the multiplayer opponent's name label, country flag and health bar near the top of the
 * screen, and fills the opponent name on the HUD. Start builds everything through showHealthBar,
 * which picks a random bot name and flag, then hides the bar and deactivates the GameObject, so
 * Update runs only once it is reactivated. Update hides every part on player leave, death, reload
 * or game over and fills in names once they are known. After the match starts, it positions the
 * bar from _barBG_X and _barBG_Y and sets the fill from _barValueMul.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HealthBarRect : MonoBehaviour 
{
	public static HealthBarRect instance;
	
	public UIToolkit _healthBarToolkit;
	public UIToolkit _textToolkit;
	public UIToolkit _flagToolKit;
	
	public UIText text1 ;
    public UITextInstance _nameLabel ;
	
    public UISprite _barBG ;
	public UISprite _flag ;
	
	private UIProgressBar rankBarGreen ;
   
	
	public float _barBG_X = 0; 
    public float _barBG_Y = 0;
	
	public float _barBG_Width = 0;
	
	public float _barValueMul;
	
	public float _flag_Width = 0;
	
	public string _botName = string.Empty ;
	//change name here	
	public string[] nameBotsEnemy = new string[]{"Alexander", "Enrique","Harry","Jason","Brian","Micheal","Kristian","Rachel","Zayyar", "Gulliver", "Zlatan", "Miley","Robinson","Jiang", "Etienne", "Henrick", "Josephis","Kristoffer","Hershey", "Tommy","Parker","Pietro","Plunkett","Samantha","Joaquin","Dexter","Gabriel","Colby", "James", "Raulas", "Annabelle", "Revenge", "Santa", "Cesaria", "Nora", "Miguel", "Malone","Marcello","Anderson","Derek", "Phillipe", "Johann", "Charlotte", "Eleanor", "Stephern", "Billy","Jordan", "Adorjan",  "Jack","Alzbeta"
                                                     };

	public string _countryName = string.Empty;

	/// <summary>
	/// once and shadow make the bot-name writes in Update happen a single time; Start sets all
	/// three flags true.
	/// </summary>
	private bool once = false;
	private bool shadow = false;
	private bool shadow1 = false;
	private int tempX;
	private int tempY;
	public string _botName1 = string.Empty ;
   
    void Start () 
	{
		instance = this ;
		Debug.Log ("_healthBarToolkit: " +_healthBarToolkit.texturePackerConfigName);
		
		text1 = new UIText(_textToolkit, "Go_24", "Go_24.png" );
		
		showHealthBar();
		once = true;
		shadow = true;
		shadow1 = true;
		if(!GlobalScript.isAIBot) GlobalScript._multiplayerEnemyName = string.Empty;
	}
	
	void OnDestroy()
	{
		instance = null ;
	}
	
	// Update is called once per frame
	void Update () 
	{
       if(WonMultiPlayer.playerLeft && !GlobalScript.isAIBot)
		{
			 Debug.Log("<color=yellow>hiding all</color>");
			hideAll(true);
			
		}
		
		
		 if(rotatespine.died)
		{
			hideAll(true);
			
		}
		
		
		 if(HUD.reloadStarted)
		{
			hideAll(true);
			
		}
		
		if(WonMultiPlayer.gameOverMulti)
		{
			
			hideAll(true);
		}
		
		
		// With a bot, the label takes _botName1 on the first frame only. With a human, the label
		// and HUD name are copied from the shared name on every frame while the label is still
		// empty.
		if(GlobalScript.isAIBot)
		{
			if(shadow)	_nameLabel.text = _botName1;
			shadow = false;
			
		}
		else if(_nameLabel.text.Equals(string.Empty))
		{
			_nameLabel.text = GlobalScript._multiplayerEnemyName;
			HUD.opponentname.text = GlobalScript._multiplayerEnemyName;
			Debug.Log ("<color=white>Bot is not there !!!=</color>"+GlobalScript._multiplayerEnemyName);
		}
		// The HUD name is set once, on the first frame where HUD.instance exists.
		if(once && HUD.instance != null && GlobalScript.isAIBot)
		{
			HUD.opponentname.text = _botName1 ;
			once = false;
			shadow1 = false;
			Debug.Log ("hud name changed in healthbar");
		}

		if (!GlobalScript.gameStartedMulti) {
						return ;
				}
		
		tempX = (int)_barBG_X;
		tempY = (int)(-1 * _barBG_Y);
		
		if(_barBG != null)
		{
		_barBG.position = new Vector3(tempX,tempY,0.0f);
		if(_flag != null)
		{
			// The flag sits to the left of whichever lies further left, the bar or the label, by
			// _barBG_Width/1.4 plus the flag width. Example: width 140, flag width 40, and a bar
			// at 50 beside a label at 80 give 50 - 100 - 40 = -90.
			_flag.position = new Vector3((tempX < _nameLabel.xPos) ?    (tempX - (_barBG_Width/1.4f)- _flag_Width) :( _nameLabel.xPos - (_barBG_Width/1.4f) - _flag_Width  ),_nameLabel.yPos,0f);
		}
		
			rankBarGreen.value = _barValueMul;
		}
	}
	
	
	public void hideAll(bool state)
	{
		
		
		if(_barBG != null) _barBG.hidden = state ;
		if(rankBarGreen !=  null) rankBarGreen.hidden = state ;
		
		if(_nameLabel != null) _nameLabel.hidden = state ;
		if(_flag != null) _flag.hidden = state ;

	}
	
	public void setEnemyName()
	{
	
		 
		
		_nameLabel.text = GlobalScript._multiplayerEnemyName;
		HUD.opponentname.text = GlobalScript._multiplayerEnemyName;
		Debug.Log ("<color=white>Bot is not there !!!=</color>"+GlobalScript._multiplayerEnemyName);
	}
	
	/// <summary>
	/// Creates the background at double size near the top, a red fill anchored to its top-left at
	/// full value, the name label above it and a random flag. It then hides the bar and deactivates
	/// the object.
	/// </summary>
	public void showHealthBar()
	{
		
			 _barBG = _healthBarToolkit.addSprite("GreenbarFadedBG.png", 0 , 0);
			Debug.Log ("got green Bar: "+_barBG.userData);
			_barBG.setSize(_barBG.width*2.0f , _barBG.height*2.0f);
			_barBG.positionFromTop(0.2f);
		
		
			
		_barBG_Width = _barBG.width;
		
		rankBarGreen = UIProgressBar.create(_healthBarToolkit, "GreenbarFaded _red.png", 0 , 0,false , 0);
		
		Debug.Log ("got green Bar 2: "+rankBarGreen.client);
			rankBarGreen.setSize(_barBG_Width,_barBG.height );
			rankBarGreen.setOriginalWidth(_barBG.width);
		rankBarGreen.parentUIObject = _barBG;
		rankBarGreen.positionFromTopLeft(0f,0f);
		
		
		rankBarGreen.resizeTextureOnChange = true;
		rankBarGreen.value = 1f;
		
		
		// The int Random.Range excludes its upper bound, so the pick is one of indices 1 to 47.
		int a = UnityEngine.Random.Range(1, 48);
		Debug.Log ("BOT: "+nameBotsEnemy[a]);
		_botName1 = nameBotsEnemy[a];
		Debug.Log("<color=red>BotName1 is :</color>"+_botName1);
			// A bot's name becomes the shared enemy name; otherwise the label uses whatever shared
			// name is already set.
			if(GlobalScript.isAIBot) {
				_botName = _botName1;
				Debug.Log("bot name is:"+_botName);
				Debug.Log("bot name is:"+nameBotsEnemy[a]);
					GlobalScript._multiplayerEnemyName = _botName;
						}
		else
		{
			_botName = GlobalScript._multiplayerEnemyName;
		}
		 Debug.Log ("<color=white>_botName=</color>"+_botName);
			_nameLabel = text1.addTextInstance (_botName, 0.0f, 0);
			_nameLabel.color = GlobalScript.orangeNameColor;
			_nameLabel.parentUIObject = _barBG ;
			 _nameLabel.positionFromBottom(1.1f);
		
		
		// The result goes into a local of the same name, so the _countryName field is left
		// unchanged; the flag texture is named after it.
		string	_countryName = getRandomCountry();
		Debug.Log (""+"got country: "+_countryName);
		_flag = _flagToolKit.addSprite(_countryName+".png", 0 , 0);
		_flag.setSize(_flag.width*0.8f , _flag.height*0.8f);
		
		_flag.positionFromTop(0.2f);
		
		
			 _barBG.hidden = true;
			 rankBarGreen.hidden = true;
			 gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Returns the flag name that equals DeviceUUID.country, or "Default" if no texture name
	/// matches.
	/// </summary>
	public string getRandomCountry2()
	{
		
			string returncountries = "Default";
			Dictionary<string, UITextureInfo>.KeyCollection textures = _flagToolKit.textureDetails.Keys;	
			Dictionary<string, UITextureInfo>.KeyCollection.Enumerator textenum = textures.GetEnumerator();
			 for(int i1 = 0; i1 <  textures.Count ; i1++)
			{			
					textenum.MoveNext();
					Debug.Log(">>png: "+textenum.Current);
					
					returncountries = textenum.Current.Replace(".png" , string.Empty);
				if(returncountries.Equals(DeviceUUID.country))
				{
					break;
				}
					returncountries = "Default";
		}
			return returncountries ;
	}
	
	/// <summary>
	/// Returns a random flag name from the flag toolkit's textures, taken in enumeration order. The
	/// index runs from 1 to Count-2, and the enumerator advances that many times, so it picks the
	/// index-th key counting from one and never either of the last two. Example: with 10 textures,
	/// one of the first 8 is picked.
	/// </summary>
	public string getRandomCountry()
	{
		Dictionary<string, UITextureInfo>.KeyCollection textures = _flagToolKit.textureDetails.Keys;	
		int index = UnityEngine.Random.Range(1,textures.Count - 1);
		Dictionary<string, UITextureInfo>.KeyCollection.Enumerator textenum = textures.GetEnumerator();
		 for(int i1 = 0; i1 < index ; i1++)
		{			
				textenum.MoveNext();
	   }
		string countries = textenum.Current.Replace(".png" , string.Empty);
		return countries ;
	}
}
