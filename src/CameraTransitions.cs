/*
 * Sets up the intro demo before a level and then fades into gameplay. Start picks one or two demo
 * objects from the level number and shows them. For some game types it also hides or re-materials
 * parts of each demo rider and moves DivineCam to this object. ChangeColor runs playimages, which
 * fades up a black texture drawn by OnGUI while isRunning is set. Then it switches to the HUD,
 * hands off to RCameraTransitions, moves weather back under the main camera and deactivates this
 * object. SetWeatherForCamera, invoked two seconds after Start, is what puts weather under this
 * object in the first place.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraTransitions : MonoBehaviour
{
	private Texture background;

	private GUISkin skin;

	public bool isRunning;

	private Rect imgRect;

	private Texture[] images;

	private int demoCount;	

	private GameObject demoHorse;      

    private GameObject[] demoHorse_arr;

	public Texture black;

	public float alpha;

	/// <summary>
	/// Index 0 goes to the horse, knight, reins, saddle, stirrup and spear, and index 1 goes only
	/// to the TypeSix lungs.
	/// </summary>
	public Material[] heartAim = new Material[3]; 

	private Transform divineAim;

	private SkinnedMeshRenderer horseDivine;

	private SkinnedMeshRenderer knightAimDivine;

	private SkinnedMeshRenderer knightDivine;      

    private SkinnedMeshRenderer horseReinsRenderer;

	private MeshRenderer horseSaddleRenderer;    

    private MeshRenderer spearRenderer;    

	private MeshRenderer knightDivineHeart;

	private MeshRenderer horseStirrupsRenderer;  

	private Transform tobeLungs;

	private Transform knightInScene;        

	private Transform horseReins;       

	private Transform horseStirrups;     

	private Transform horseSaddle;        

    private Transform spear;     

	private Transform tobeHeart;        

	public Camera divineCam;

	/// <summary>
	/// Static flag that Start clears and playimages sets once gameplay begins.
	/// </summary>
	public static bool startTheGame;

	private GameObject weather;

	private Vector3 localPos;

	private bool knightType;  

	private void Start()
	{	
		// Levels below 5 use one demo object and later levels use two, and demoCount sets the size
		// of temp_arr and the bound of every loop over it.
		if (PlayGameType.singlePlayGameTypeLevel<5) {
			demoCount = 1;
		} else {
			demoCount=2;
		}
		knightType = false;
		// These four types count as knight types. They keep DemoObject, plus DemoObject1 when
		// there are two, in temp_arr, while every other type uses only DemoObject as demoHorse.
		if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFive || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeventeen) {
			knightType = true;
		}
        GameObject[] temp_arr = new GameObject[demoCount];

		GlobalScript.isStartDemo = true;
		CameraTransitions.startTheGame = false;
		isRunning = false;
		if (knightType) {
            temp_arr[0] = GameObject.Find("DemoObject");
            if (demoCount == 2)
            {
                temp_arr[1] = GameObject.Find("DemoObject1");
            }
		} else {
			demoHorse = GameObject.Find ("DemoObject");
		}
		gameObject.SetActive(true);
		if (knightType) {
            for (int i = 0; i < demoCount; i++)
            {
                temp_arr[i].gameObject.SetActive(true);
            }
		} else {
			demoHorse.gameObject.SetActive(true);
		}
		// Environments Four and Five skip the weather move, and playimages repeats the same check
		// before it touches weather.
		if (PlayGameType.environmentType != EnvironmentType.EnvironmentFour && PlayGameType.environmentType != EnvironmentType.EnvironmentFive) {
			Invoke("SetWeatherForCamera", 2f);
		}
		// A culling mask of 0 keeps the main camera from rendering any layer while the demo runs.
		Camera.main.GetComponent<Camera>().cullingMask = 0;
        alpha = 0;
		// TypeFive and TypeSeventeen only hide the heart machine under each demo rider's spine.
		if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeFive || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeventeen) {
            for (int i = 0; i < demoCount; i++)
            {
                tobeHeart = temp_arr[i].transform.Find("horse_BIP/horse Pelvis/horse Spine/horse Spine1/knight01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/toBeHeart/heart machine");
                tobeHeart.gameObject.SetActive(false);
            }
		}
		if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix || PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven) {
            for (int i = 0; i < demoCount; i++)
            {
                divineAim = temp_arr[i].transform.Find("horse");
                horseDivine = divineAim.GetComponent<SkinnedMeshRenderer>();
                tobeLungs = temp_arr[i].transform.Find("horse_BIP/horse Pelvis/horse Spine/horse Spine1/knight01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/toBeHeart/lungs.2");
                tobeHeart = temp_arr[i].transform.Find("horse_BIP/horse Pelvis/horse Spine/horse Spine1/knight01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/toBeHeart/heart machine");
                // Only TypeSix assigns knightDivine, so for TypeSeven the null check below skips
                // the lungs material.
                if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSix)
                {
                    knightDivine = tobeLungs.GetComponent<SkinnedMeshRenderer>();
                    tobeHeart.gameObject.SetActive(false);
                }
                else if (PlayGameType.singlePlayGameType == SinglePlayGameType.TypeSeven)
                {
                    tobeLungs.gameObject.SetActive(false);
                }
                knightInScene = temp_arr[i].transform.Find("horse_BIP/horse Pelvis/horse Spine/horse Spine1/knight01/knight");
                knightAimDivine = knightInScene.GetComponent<SkinnedMeshRenderer>();
                // Both of the horse's material slots get heartAim[0].
                Material[] mats = new Material[2];
                mats[0] = heartAim[0];
                mats[1] = heartAim[0];
                horseDivine.materials = mats;
                if (knightDivine != null) { knightDivine.material = heartAim[1]; }
                knightAimDivine.material = heartAim[0];
                divineCam = GameObject.Find("DivineCam").GetComponent<Camera>();
                horseReins = temp_arr[i].transform.Find("Horse_Reins");
                // horseStirrups takes the stirrup transform, and the next line sets horseSaddle to
                // the saddle.
                horseStirrups = horseSaddle = temp_arr[i].transform.Find("horse_BIP/horse Pelvis/horse Spine/horse stirrup (1)");
                horseSaddle = temp_arr[i].transform.Find("horse_BIP/horse Pelvis/horse Spine/horse Spine1/Horse_saddle");
                spear = temp_arr[i].transform.Find("horse_BIP/horse Pelvis/horse Spine/horse Spine1/knight01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/spear");
                horseReinsRenderer = horseReins.GetComponent<SkinnedMeshRenderer>();
                horseSaddleRenderer = horseSaddle.GetComponent<MeshRenderer>();
                horseStirrupsRenderer = horseStirrups.GetComponent<MeshRenderer>();
                spearRenderer = spear.GetComponent<MeshRenderer>();
                UnityEngine.Debug.Log("cameratxn " + transform.root.name);
                horseReinsRenderer.material = heartAim[0];
                horseSaddleRenderer.material = heartAim[0];
                horseStirrupsRenderer.material = heartAim[0];
                spearRenderer.material = heartAim[0];
                divineCam.transform.position = this.transform.position;
                divineCam.gameObject.SetActive(false);
                // Toggling DivineCam off and on restarts the object. Depth 100 makes it render
                // after cameras of lower depth, so its image is drawn on top.
                divineCam.gameObject.SetActive(true);
                divineCam.depth = 100f;
            }
		}
	}

	public void ChangeColor()
	{

		StartCoroutine("playimages");
	}

	private void OnGUI()
	{
		if (isRunning) {
			GUI.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			GUI.color = new Color (1.0f, 1.0f, 1.0f, alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), black);
		}
	}

	private IEnumerator playimages()
	{
        alpha = 0;
        // The integer Range excludes 20, so taking the value mod 2 gives changeRect a dir of 0 or
        // 1.
        StartCoroutine(changeRect(UnityEngine.Random.Range(0, 20) % 2));
        while (alpha < 1f)
        {
            // At half speed, alpha goes from 0 to 1 in about two seconds; at 60 fps that is about
            // 120 frames.
            alpha += Time.deltaTime * 0.5f;
            yield return 0;
        }



        GlobalScript.isStartDemo = false;

        Camera.main.GetComponent<RCameraTransitions>().ChangeColor();
        Camera.main.GetComponent<RCameraTransitions>().isRunning = true;
        FirstHUDScreen.gamestarted = true;
        gameObject.SetActive(false);
        FirstHUDScreen.instance.gameObject.SetActive(false);
        // Knight-type demo objects are only held in Start's local array, so only demoHorse is
        // hidden here.
        if (!knightType)
        {
            demoHorse.gameObject.SetActive(false);
        }
        HUD.instance.gameObject.SetActive(true);
        startTheGame = true;
        if (PlayGameType.environmentType != EnvironmentType.EnvironmentFour && PlayGameType.environmentType != EnvironmentType.EnvironmentFive)
        {
            weather.transform.parent = Camera.main.transform;
            // On these levels, this object and weather both get a local offset of 18 along z.
            // Weather's offset is now relative to the main camera.
            if (GlobalScript.level == 3 || GlobalScript.level == 8 || GlobalScript.level == 9 || GlobalScript.level == 20 || GlobalScript.level == 6 || GlobalScript.level == 15)
            {
               transform.localPosition = weather.transform.localPosition = new Vector3(0f, 0f, 18f);  
            }
        }
        // The culling mask is cleared again at the hand-off, after RCameraTransitions has been
        // started.
        Camera.main.GetComponent<Camera>().cullingMask = 0;
        isRunning = false;
        StopCoroutine("playimages");
       
	}

	private IEnumerator changeRect(int dir)
	{
		// The slide spans 10% of the screen width. On a 1000-pixel screen, dir 0 moves x from 0 to
		// -100 and dir 1 moves it from -100 to 0.
		float diff = Screen.width * 0.1f;
		bool running = true;
		imgRect.x = -dir * diff;
		float startX = imgRect.x;
		// The duration is random, between 4.5 and 5 seconds, so the slide outlasts the two-second
		// fade in playimages.
		float duration = UnityEngine.Random.Range(4.5f,5f);
		float startTime = Time.time;
		while (running) {
			// Lerp clamps t at 1, so x stays at its end value until the duration check ends the
			// loop on that frame.
			imgRect.x = Mathf.Lerp (startX, (dir - 1) * diff, (Time.time - startTime) / duration);
			if (Time.time - startTime > duration) {
				running = false;
			}
			yield return 0;
		}
		StopCoroutine ("changeRect");
	}

	private void SetWeatherForCamera()
	{
		// Weather is the main camera's first child. It is placed at this object's origin, not at
		// the localPos saved just before.
		weather = Camera.main.transform.GetChild(0).gameObject;
		localPos = weather.transform.localPosition;
		weather.transform.parent = transform;
		weather.transform.localPosition = Vector3.zero;
	}
}
