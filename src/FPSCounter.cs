/*
 * Exposes a frames-per-second value, starting at 15, through GetFPS, and HasFPS reports whether
 * more than two sampling intervals have been counted.
 */
using System;
using UnityEngine;

[Serializable]
public class FPSCounter : MonoBehaviour
{
    public float updateInterval = 1f;

    private float accum = 0;

    private int frames = 0;

    private float timeleft;

    private float fps = 15f;

    private double lastSample;

    private int gotIntervals;

    [NonSerialized]
    public static int count;

    private float startTime;

    private float elapsed_time;

    private int time_millisecs;

    private int time_seconds;

    private int time_minutes;

    public string time_label;

    public virtual float GetFPS()
    {
        return fps;
    }

    public virtual bool HasFPS()
    {
        return gotIntervals > 2;
    }

    public virtual void Main()
    {
    }

}
