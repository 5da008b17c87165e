/*
 * Flickers a Unity Light: it starts at Max_intensity, then each frame eases toward a new random
 * level between zero and Max_intensity.
 */
using UnityEngine;

public class Ligth : MonoBehaviour
{

    private float timer;
    public Light light;
    public float min_intensity;
    public float animation_time;
    public float off_time;
    private float intensity;
    private bool start = true;
    public float speed=3;
    public float Max_intensity=5;


	// Use this for initialization
	void Start ()
    {
        light.intensity=Max_intensity;
    }
	
	// Update is called once per frame
	void Update ()
    {

        if (start)
        {
            float target=Random.Range(0f, Max_intensity);
            // A factor of 0.2 covers a fifth of the gap: going from 5 toward 0 gives 4.
            light.intensity = Mathf.Lerp(light.intensity, target, 0.2f);
            
        }
	}
}
