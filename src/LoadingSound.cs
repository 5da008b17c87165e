/*
 * Keeps one persistent music player across scenes: a second copy destroys itself in Start, and the
 * survivor is kept through scene loads. Each frame Update reads the splash screen, menu screen,
 * tutorial step and music setting and sets request flags. The Play methods then switch the single
 * AudioSource among four clips: loading (0), menu (1), battle preparation (2) and multiplayer menu
 * (3). Menu clips fade in through IncreaseSound, and the battle clip starts after fading the
 * current clip out.
 */
using UnityEngine;
using System.Collections;

public class LoadingSound : MonoBehaviour {

	public bool isbattlePrepareSound;
	public bool isMultiPlayerMenuSound;

	public static LoadingSound instance;
	public AudioSource ads;
	public AudioClip[] sounds;
	float timer = 0f;
	bool isBattlePrepareFading = false;
	public bool isLoadingSound = true;
	public bool ismenuSound = true;

	void Start(){
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		ads = GetComponent<AudioSource>();
	}

	void PlayMenuSound(){
		// Tutorial steps 0 and 1, including the default 0 when the key is unset, leave menu music
		// off.
		if(AppPrefsNew.GetInt("TutStep",0) == 0 || AppPrefsNew.GetInt("TutStep",0) == 1)
		{
			return;
		}

		ads.volume = 0;
		ads.clip = sounds[1];
		ads.loop = true;
		ads.Play();
		StartCoroutine(IncreaseSound(ads,0.7f));
		ismenuSound = false;
	}
	
	IEnumerator PlayBattlePrepareSound(){

		if(SceneLoader.Instance.splash!=null||AppPrefsNew.GetInt("TutStep",0) == 0 || AppPrefsNew.GetInt("TutStep",0) == 1)
		{
			yield break;
		}
			
		isBattlePrepareFading = true;
		// Volume drops by 0.01 per step; isBattlePrepareFading keeps Update from starting a second
		// fade while this one runs.
		while(ads.volume > 0)
		{
			
			ads.volume -= 0.01f;
			yield return new WaitForSeconds(0.002f);
		}
		ads.Stop();
		
		ads.volume = 1;
		ads.clip = sounds[2];
		ads.loop = true;
		ads.Play();
		isbattlePrepareSound = false;
		isBattlePrepareFading = false;
	}
	
	void PlayLoadingSound(){
		ads.volume = 0;
		ads.clip = sounds[0];
		ads.loop = false;
		ads.Play();
		isLoadingSound = false;
	}

	void PlayMultiPlayerMenu(){

		if(AppPrefsNew.GetInt("TutStep",0) == 0 || AppPrefsNew.GetInt("TutStep",0) == 1)
		{
			return;
		}

		ads.volume = 0;
		ads.clip = sounds[3];
		ads.loop = true;
		ads.Play();
		StartCoroutine(IncreaseSound(ads,1f));
		isMultiPlayerMenuSound = false;
	
	}
	
	IEnumerator IncreaseSound(AudioSource audio,float volum)
	{
		// Stops at the target or at 1: for 0.7 it takes 71 steps of 0.02 seconds, about 1.4
		// seconds.
		while(audio.volume <= volum && audio.volume < 1f)
		{
			audio.volume += 0.01f;
			yield return new WaitForSeconds(0.02f);
		}
	}
	
	void Update(){
		if(PauseLanlerio.instance != null)
			ads.Stop();
		
		timer += Time.deltaTime;
		
		if(SceneLoader.Instance.splash != null)
		{
		ads.Stop();
		}
		
		// Mute is only ever set to true in this class.
		if(!SettingsLanlerio.isMusic||EvnoRenAds.Instance.checkBackGroundMusic)
		{
			if(!ads.mute)
			{
			ads.mute = true;
			}
		}
		if(WonMultiPlayer.instance !=null || WonSinglePlayer .instance != null){
			ads.mute = true;
		}

		if(isLoadingSound && SceneLoader.Instance.splash!=null)
		{
			PlayLoadingSound();
		}
		else if(SettingsLanlerio.isMusic && (SceneLoader.Instance.splash==null)&&ismenuSound && !isLoadingSound&&UpperHeader.instance!=null)
		{
			PlayMenuSound();
		}
		if(SettingsLanlerio.isMusic && !ismenuSound && isbattlePrepareSound && !isBattlePrepareFading && SceneLoader.Instance.splash==null)
		{
			StartCoroutine(PlayBattlePrepareSound());
		}
		
		// Once the current clip has stopped on the map selection screen, battle preparation music
		// is requested for the next frame.
		if(SettingsLanlerio.isMusic && !ads.isPlaying && UpperHeader.menuFlowScreen == MenuFlowScreens.MapSelection)
		{
			isbattlePrepareSound = true;
		}
		
		if(SettingsLanlerio.isMusic && !ads.isPlaying && UpperHeader.menuFlowScreen == MenuFlowScreens.BioMenu)
		{
			ismenuSound = true;
		}
		if(SettingsLanlerio.isMusic && UpperHeader.menuFlowScreen == MenuFlowScreens.BioMenu && AppPrefsNew.GetInt("TutStep",0) == 3 && SceneLoader.Instance.splash==null && !ads.isPlaying && UpperHeader.instance!=null)
		{
			isbattlePrepareSound = true;
		}
		if(SettingsLanlerio.isMusic && !ads.isPlaying && GlobalScript.ismultiplayerEnemy && UpperHeader.menuFlowScreen == MenuFlowScreens.BioMenu && SceneLoader.Instance.splash==null)
		{
			isMultiPlayerMenuSound = true;
		}
		if(SettingsLanlerio.isMusic && isMultiPlayerMenuSound && !ismenuSound && SceneLoader.Instance.splash==null)
		{
			PlayMultiPlayerMenu();
		}
	}
}
