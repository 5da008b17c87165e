using UnityEngine;

public class HUDFPS : MonoBehaviour
{
    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    public float updateInterval = 0.5f;
    private GUIStyle style;
    private float fps;
    /// <summary>
    /// Screen.width is read once when the component is created, so later resizes don't move it.
    /// </summary>
    public Rect startRect = new Rect(Screen.width - 200, 200, 175, 150);
    private Color color = Color.white;

}
