/*
 * Draws a screen-space health bar that follows a world Transform, _barPosition. Start registers
 * the static instance and builds a background sprite with a progress bar parented to it. Each
 * Update projects the Transform through the main camera, places the background just above that
 * point and sizes the fill by _barValueMul, which is set elsewhere. Once the game is over, the bar
 * deactivates its own GameObject.
 */
using UnityEngine;

public class HealthBarForOthers : MonoBehaviour 
{
	public static HealthBarForOthers instance;
	
	public UIToolkit _healthBarToolkit;
    public UISprite _barBG ;
	private UIProgressBar rankBarGreen ;
    
	public float _barBG_X = 0; 
    public float _barBG_Y = 0;
	public float _barBG_Width = 0;
	public float _barBG_Height= 0;
    public float _barValueMul;
		
	public float scalefactor;
	
	public float _barBG_Width2= 0;
	public float _barBG_Height2= 0;
	
	public Vector3 _vec3 = new Vector3();
	public Vector3 _pos = new Vector3();
	
	public Transform _barPosition;

	public int tempX;
	public int tempY;
    // Use this for initialization
	
	
    void Start () 
	{
	
	
			instance = this ;

		_healthBarToolkit.UnloadThenLoadTextures = false;
		_healthBarToolkit._setTextureProperties();
		
		showHealthBar();
			

	}
	
	
	public void showHealthBar()
	{
			_barBG = _healthBarToolkit.addSprite("GreenbarFadedBG.png", 0 , 0,-1);
			
				_barBG.setSize(_barBG.width*1.8f , _barBG.height*1.8f);
				
				_barBG_Width = _barBG.width;
		_barBG_Height= _barBG.height ;	
		
		if(BIOMenu.gameType==GameType.SinglePlayer){
			// Single player uses the green fill texture; every other mode uses the red one.
			rankBarGreen = UIProgressBar.create(_healthBarToolkit, "GreenbarFaded .png", 0 , 0,false , -2);
		}
		else{
			rankBarGreen = UIProgressBar.create(_healthBarToolkit, "GreenbarFaded _red.png", 0 , 0,false , -2);
		}
		
		
		rankBarGreen.setSize(_barBG_Width,  _barBG_Height*0.98f );
		rankBarGreen.setOriginalWidth(_barBG_Width);
		
		rankBarGreen.parentUIObject = _barBG;
		rankBarGreen.positionCenter();
		
		
		rankBarGreen.resizeTextureOnChange = true;
		rankBarGreen.value = 1f;
		
	
	}
	
	void OnDestroy()
	{
		
		instance = null;
	}
    
    // Update is called once per frame
    void Update () 
	{
		
		if(GameOverScript.gameOver)
		{
			gameObject.SetActive(false);
			return ;
		}
		
		
		if(_barPosition == null)
		{
			return ; 
		}
		
		_vec3 = Camera.main.WorldToScreenPoint(_barPosition.position);
		
				
		// Points behind the camera or more than 200 units in front leave the bar where it was.
		if(_vec3.z < 0 ||  _vec3.z > 200  )
		{
			return;
		}
		
		
		_pos = new Vector3(UnityEngine.GUIUtility.ScreenToGUIPoint(new Vector2(_vec3.x, _vec3.y)).x,UnityEngine.GUIUtility.ScreenToGUIPoint(new Vector2(_vec3.x, _vec3.y)).y,0);
		
		_barBG_X = _vec3.x - _barBG_Width/2.0f;
		// Screen Y grows upward, so it is flipped to a top-down offset, raised by a fortieth of
		// the screen height using integer division, and centred. Example: height 800, point y 500
		// and bar height 20 give 800-500-20-10 = 270, placed at y -270.
		_barBG_Y = Screen.height - _vec3.y - Screen.height/40 - _barBG_Height/2.0f;
		
		
		_barBG.setSize(_barBG_Width,_barBG_Height);
		rankBarGreen.setSize(_barBG_Width * _barValueMul,_barBG.height);
		
		tempX = (int)_barBG_X;
		tempY = (int)(-1 * _barBG_Y);
		_barBG.position = new Vector3(tempX,tempY,0.0f);
	}
    
	
}
