/*
 * Started from Awake, a coroutine lowers the resolution on some Adreno GPUs, flags Google or
 * Samsung devices with more memory for SceneLoader, and only then activates every object in obj,
 * so those objects come up after any resolution change has had its frames to apply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SetResolution : MonoBehaviour 
{

    public GameObject[] obj;
	// Use this for initialization
	void Awake () 
    {
	    StartCoroutine(WaitForScreenChange(true)); 
	}
	
	void Start () 
    {
	
	}
    void Update()
    {
    }
    
    IEnumerator WaitForScreenChange(bool fullscreen)
    {
        string graphicsDeviceName = SystemInfo.graphicsDeviceName;
        string deviceModelName = SystemInfo.deviceModel;
       
       
        float aspectRation = (Screen.width*1.0f) / Screen.height;
        bool setResolution = false;

        int newWidth = 0;
        int newHeight = 0;

        Debug.Log("screen width " + Screen.width);

        // All of these must hold: the GPU name contains "Adreno" and "405" or "505", the width is
        // exactly 1920, 1280 or 2560, and width divided by height is at least 1.7. A 1920x1080
        // screen gives 1.78 and switches to 960x540, while 1280x800 gives 1.6 and keeps its size.
        if (graphicsDeviceName.Contains("Adreno"))
        {
            if (graphicsDeviceName.Contains("405") || graphicsDeviceName.Contains("505"))
            {
                if (Screen.width == 1920 || Screen.width == 1280 || Screen.width == 2560)
                {
                    if (aspectRation >= 1.7f)
                    {
                        Debug.Log("setting resolution ...");
                        setResolution = true;
                        newWidth = 960;
                        newHeight = 540;
                    }
                }
            }
        }

        if (setResolution)
        {
            Screen.fullScreen = fullscreen;
            yield return new WaitForEndOfFrame();//delay for a frame
            Screen.SetResolution(newWidth, newHeight, Screen.fullScreen);
            yield return new WaitForEndOfFrame();//make sure the value has been applied before continuing
            yield return new WaitForEndOfFrame();//make sure the value has been applied before continuing
        }

        // systemMemorySize is in megabytes, so 2048 means about 2 GB; the flag is only ever set
        // true here and is never reset.
        if (deviceModelName.Contains("Google") || deviceModelName.Contains("Samsung"))
        {
            if (SystemInfo.systemMemorySize >= 2048)
            {
                SceneLoader.isAndroidHeigherEnd = true;
            }
        }

        for (int i = 0; i < obj.Length; i++)
        {
            obj[i].SetActive(true);
        }
    }
}
