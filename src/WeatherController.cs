/*
 * Chooses the weather system's forecast and alternates it between clear and rain. Start runs once:
 * on weak devices it only applies one of four random flat colour presets and returns, which also
 * turns Update off. Otherwise it sets up the forecast lists and splash objects and flips a coin
 * for the first weather. After that, Update switches the weather every 60 seconds and keeps the
 * rain flag, the splash objects and the first weather sound in step.
 */
using UnityEngine;

public class WeatherController : MonoBehaviour {
	public  UniStormWeatherSystem_C weather;
	private int i = 2;
	public int StartTime;
	/// <summary>
	/// Forecast values drawn at random while raining; Start replaces whatever the Inspector holds.
	/// </summary>
	public  float[] weatherSystem_rain;
	
	public  float[] weatherSystem_clean;
	public  float timer = 0;
	
	private bool rain = false;
	
	private bool lowerdevice = false;
	
	public AudioSource[] WeatherSounds;
	public Material mat;
	public Transform Player;
	
	public GameObject RainSplash;
	public GameObject splashOnGround;
	public GameObject splashInsatnce;
	
	private ParticleEmitter pe;
	
	
	public void Start()
	{
		if(SceneLoader.isLowerEndDevice)
		{
			// The device counts as low only when it is low-end and not a high-end Android device;
			// the same test is repeated further down.
			bool islowerPlatform = true;
			if(SceneLoader.isAndroidHeigherEnd)
			{
				islowerPlatform = false;
			}
			
			if(islowerPlatform)
			{
				lowerdevice = true;
				// The integer overload of Random.Range excludes its upper bound, so n is 0 to 3
				// and exactly one preset below runs.
				int n = Random.Range(0, 4);
				
				if(n == 0)
				{
					weather.backgroundDuskColor  = new Color(193 / 255.0f, 157 / 255.0f, 102 /255.0f);
					weather.backgroundMiddayColor  = new Color(193 / 255.0f, 157 / 255.0f, 102 /255.0f);
					weather.backgroundNightColor  = new Color(193 / 255.0f, 157 / 255.0f, 102 /255.0f);
					weather.backgroundMorningColor  = new Color(193 / 255.0f, 157 / 255.0f, 102 /255.0f);
					
					mat.color = new Color(19/255.0f, 19/255.0f, 19/255.0f);
					
					// m is 0 or 1, so the texture scale changes only half the time; otherwise the
					// material keeps the scale it already had.
					int m = Random.Range(0, 2);
					if(m == 0)
					{
						mat.mainTextureScale = new Vector2(1, 1);
					}
					
				}
				else if(n == 1)
				{
					weather.backgroundDuskColor  = new Color(141 / 255.0f, 167 / 255.0f, 188 /255.0f);
					weather.backgroundMiddayColor  = new Color(141 / 255.0f, 167 / 255.0f, 188 /255.0f);
					weather.backgroundNightColor  = new Color(141 / 255.0f, 167 / 255.0f, 188 /255.0f);
					weather.backgroundMorningColor  = new Color(141 / 255.0f, 167 / 255.0f, 188 /255.0f);
					
					mat.color = new Color(150/255.0f, 143/255.0f, 127/255.0f);
					
					int m = Random.Range(0, 2);
					if(m == 0)
					{
						mat.mainTextureScale = new Vector2(7, 8);
					}
				}
				else if(n == 2)
				{
					weather.backgroundDuskColor  = new Color(1f,1f,1f);
					weather.backgroundMiddayColor  = new Color(1f,1f,1f);
					weather.backgroundNightColor  = new Color(1f,1f,1f);
					weather.backgroundMorningColor  = new Color(1f,1f,1f);
					
					mat.color = new Color(75/255.0f, 75/255.0f, 75/255.0f);
					
					int m = Random.Range(0, 2);
					if(m == 0)
					{
						mat.mainTextureScale = new Vector2(1, 1);
					}
				}
				else if(n == 3)
				{
					weather.backgroundDuskColor  = new Color(160 / 255.0f, 130 / 255.0f, 102 /255.0f);
					weather.backgroundMiddayColor  = new Color(160 / 255.0f, 130 / 255.0f, 102 /255.0f);
					weather.backgroundNightColor  = new Color(160 / 255.0f, 130 / 255.0f, 102 /255.0f);
					weather.backgroundMorningColor  = new Color(160 / 255.0f, 130 / 255.0f, 102 /255.0f);
					mat.color = new Color(137/255.0f, 115/255.0f, 59/255.0f);
					
					int m = Random.Range(0, 2);
					if(m == 0)
					{
						mat.mainTextureScale = new Vector2(7, 8);
					}
				}
				
				// This check runs after the random preset, so on levels 61 to 85 the white
				// background and grey tint always win.
				if(GlobalScript.level>=61 && GlobalScript.level<=85)
				{
					weather.backgroundDuskColor  = new Color(1f,1f,1f);
					weather.backgroundMiddayColor  = new Color(1f,1f,1f);
					weather.backgroundNightColor  = new Color(1f,1f,1f);
					weather.backgroundMorningColor  = new Color(1f,1f,1f);
					
					mat.color = new Color(75/255.0f, 75/255.0f, 75/255.0f);
					
					int m = Random.Range(0, 2);
					if(m == 0)
					{
						mat.mainTextureScale = new Vector2(1, 1);
					}
				}
				// Returning here skips the forecast and splash setup below, and lowerdevice makes
				// Update return at once from now on.
				return;
			}
		}
		
		if(GlobalScript.level>=61 && GlobalScript.level<=85)
		{
			weather.monthCounter = 12;
		}
		
		// ground splash
		if(!SceneLoader.isLowerEndDevice)
		{
			// The ground splash is spawned hidden at a fixed spot, only on devices that are not
			// low-end or are high-end Android. It is shown only while it rains with sound on.
			if(splashOnGround != null)
				splashInsatnce = (GameObject)Instantiate(splashOnGround, new Vector3(55f,0.15f,44f), Quaternion.identity);
			splashInsatnce.SetActive(false);
		}
		else
		{
			if(SceneLoader.isAndroidHeigherEnd)
			{
				if(splashOnGround != null)
					splashInsatnce = (GameObject)Instantiate(splashOnGround, new Vector3(55f,0.15f,44f), Quaternion.identity);
				splashInsatnce.SetActive(false);
			}
		}
		
		ParticleEmitter obj = weather.rain.GetComponent<ParticleEmitter>();
		
		
		// The chained assignment sets both the local StartTime and the weather system's start time
		// to 2.
		StartTime = weather.startTimeNumber = 2;
		weatherSystem_clean = new float[] {5, 6, 8, 9};
		weatherSystem_rain = new float[] {3, 12};
		
		// From level 86 up both lists hold the same values, so a rain turn picks a forecast from
		// the clear list while the rain flag still reads true.
		if(GlobalScript.level >= 86)
		{
			weatherSystem_clean = new float[] {5, 6, 8, 9};
			weatherSystem_rain = new float[] {5, 6, 8, 9};
		}
		else if(GlobalScript.level >= 0)
		{
			if(RainSplash == null)
			{
				RainSplash = GameObject.FindGameObjectWithTag("RainSplash");
			}
		}
		
		// On low devices, and on the two named device factors unless the device is high-end
		// Android, the rain splash is destroyed at once. The later if(RainSplash) tests then read
		// false, because Unity treats destroyed objects as null.
		if(SceneLoader.isLowerEndDevice || SceneLoader.DEVICEFACTOR == "_iphone4" || SceneLoader.DEVICEFACTOR == "_ipad2")
		{
			bool islowerPlatform = true;
			if(SceneLoader.isAndroidHeigherEnd)
			{
				islowerPlatform = false;
			}
			
			if(islowerPlatform)
			{
				if(RainSplash != null)
					DestroyImmediate(RainSplash.gameObject);
			}
		}
		// j is 0 or 1. Levels below 0 can never take the clear branch, so they always start in
		// rain.
		int j = Random.Range(0, 2);
		if(j == 0 && GlobalScript.level >= 0 )
		{
			weather.weatherForecaster = weatherSystem_clean[Random.Range(0, weatherSystem_clean.Length)];
			rain = false;
			if(RainSplash)
				RainSplash.SetActive(false);
			
			if(splashInsatnce)
				splashInsatnce.SetActive(false);
		}
		else
		{
			rain = true;
			if(RainSplash)
				RainSplash.SetActive(true);
			
			weather.weatherForecaster = weatherSystem_rain[Random.Range(0, weatherSystem_rain.Length)];
			if(SettingsLanlerio.isSound)
			{
				if(SceneLoader.Instance.splash == null)
				{
					// In multiplayer before the game has started, the method returns without
					// starting the rain sound or the ground splash.
					if(GlobalScript.ismultiplayerEnemy && !GlobalScript.gameStartedMulti)
						return;
					
					WeatherSounds[0].mute = false;
					WeatherSounds[0].Play();
					if(splashInsatnce)
						splashInsatnce.SetActive(true);
				}
			}
		}
		
		i ++;
	}
	
	private void Update()
	{
		if(lowerdevice)
			return;
		
		// Once a win screen instance exists, the splash is hidden and the sound muted every frame,
		// but the weather keeps cycling.
		if(WonSinglePlayer.instance != null || WonMultiPlayer.instance != null)
		{
			if(splashInsatnce)
				splashInsatnce.SetActive(false);
			WeatherSounds[0].mute = true;
		}
		timer += Time.deltaTime;
		if (timer > 60)
		{
			
			// On level 1 this test always fails, so every 60 seconds a fresh rain forecast is
			// drawn and the sound restarts instead of clearing.
			if (rain && GlobalScript.level != 1)
			{
				weather.weatherForecaster = weatherSystem_clean[Random.Range(0, weatherSystem_clean.Length)];
				rain = false;
				if(RainSplash)
					RainSplash.SetActive(false);
				if(splashInsatnce)
					splashInsatnce.SetActive(false);
				WeatherSounds[0].mute = true;
			}
			else
			{
				
				weather.weatherForecaster = weatherSystem_rain[Random.Range(0, weatherSystem_rain.Length)];
				rain = true;
				if(RainSplash)
					RainSplash.SetActive(true);
				if(SettingsLanlerio.isSound && SceneLoader.Instance.splash == null)
				{
					// This return skips the timer reset, so on the next frame timer is still above
					// 60 and the switch runs again from the rain state.
					if(GlobalScript.ismultiplayerEnemy && !GlobalScript.gameStartedMulti)
						return;
					
					WeatherSounds[0].mute = false;
					WeatherSounds[0].Play();
					if(splashInsatnce)
						splashInsatnce.SetActive(true);
				}
			}
			i ++;
			timer = 0;
		}
	}
}
