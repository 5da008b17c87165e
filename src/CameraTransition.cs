/*
 * Fades the screen to black and then hands control to the tutorial and the main camera transition.
 * Two seconds after Start, the main camera's first child (weather) moves under this object. While
 * isStartingMovDone holds, LateUpdate starts blackOut, and its alpha drives the full-screen black
 * texture drawn in OnGUI. Once alpha reaches 1, popupCreation2 returns weather to the main camera,
 * starts tutorial step one and RCameraTransitions, blanks the culling mask and destroys this
 * object.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.SocialPlatforms;

public class CameraTransition : MonoBehaviour
{
	public GameObject horse;
	public GameObject pointToGo;
	public bool isStartingMovDone = false;
    private Vector3 dis;
    private bool isPopUpCreated;
	public GameObject mainCamera;
	private GameObject weather;
	private Vector3 localPos;
	public AudioSource playerWalkAudio;
	public Texture black;
	public bool isRunning;
    public float alpha;
    bool once = true;

	void Start()
	{
		alpha = 0;
		isRunning = false;
		isStartingMovDone = false;
		Invoke("SetWeatherForCamera", 2f);
	}

	void SetWeatherForCamera()
	{
		weather = mainCamera.transform.GetChild(0).gameObject;
        localPos = weather.transform.localPosition;
        // Reparenting keeps the world position, so the saved local offset is applied again to keep
        // the same offset under this object.
        weather.transform.parent = transform;
		weather.transform.localPosition = localPos;
	}

	// Update is called once per frame
	void Update () {

	}

	private void LateUpdate()
	{
		if (isStartingMovDone) {
			movOfCameraToSpecificPoint();
		}
	}
	public void movOfCameraToSpecificPoint()
	{
		// This runs every frame from LateUpdate, so several blackOut coroutines can run at once,
		// each raising alpha.
		isRunning = true;
		StartCoroutine("blackOut");
	}

    void PlayPlayerWalkSound()
    {
        playerWalkAudio.loop = true;
        playerWalkAudio.Play(); 
    }

	IEnumerator blackOut()
	{
		while (alpha < 1f)
		{
			alpha = alpha + Time.deltaTime;
    		Debug.Log("alpha value "+alpha);
            yield return 0;
		}
        // Only the first blackOut to reach alpha 1 starts popupCreation2, because this flag then
        // stays set.
        if (!isPopUpCreated)
        {
            isPopUpCreated = true;
            StartCoroutine(popupCreation2());
        }
	}

	private void OnGUI() {
		if(isRunning) {
			GUI.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			GUI.color = new Color(1.0f, 1.0f, 1.0f, alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), black);
		}
	}

	IEnumerator popupCreation2()
	{
		// The walk loop is only muted here. The object that holds it is destroyed at the end of
		// this coroutine.
		playerWalkAudio.mute = true;
		yield return null;
		TutorialSteps.instance.Setp1();
		enemy_ji.isGameStarted = true;
		weather.transform.parent = mainCamera.transform;
		weather.transform.localPosition = localPos;
		Camera.main.GetComponent<RCameraTransitions>().ChangeColor();
		Camera.main.GetComponent<RCameraTransitions>().isRunning = true;
		GlobalScript.isStartDemo = false;
		// A culling mask of 0 makes the main camera render no layers.
		Camera.main.GetComponent<Camera>().cullingMask = 0;
		isRunning = false;
		Destroy(this.gameObject);
	}
}
