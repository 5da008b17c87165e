/*
 * Sets up the Animation component when the scene starts: clips loop by default, recoil plays once
 * at 1.5x speed, and run and right turn sit on layer 1. Every clip is then stopped.
 */
using System;
using UnityEngine;

[Serializable]
public class checkingsingleanim : MonoBehaviour
{
    public bool isok1;
    public bool babaji;

    public virtual void Start()
    {
        // The clips named recoil, run and right turn must exist on this Animation, because each
        // lookup by name expects them.
        base.GetComponent<Animation>().wrapMode = WrapMode.Loop;
        base.GetComponent<Animation>()["recoil"].speed = 1.5f;
        base.GetComponent<Animation>()["recoil"].wrapMode = WrapMode.Once;
        base.GetComponent<Animation>()["run"].layer = 1;
        base.GetComponent<Animation>()["right turn"].layer = 1;
        base.GetComponent<Animation>()["right turn"].wrapMode = WrapMode.Once;
        // Stop halts every clip, so nothing plays until other code starts one.
        base.GetComponent<Animation>().Stop();
    }


    public virtual void Main()
    {
    }
}
