/*
 * Destroys its GameObject timeOut seconds after Awake, one second by default; with detachChildren
 * set, the children are unparented first and survive.
 */
using System;
using UnityEngine;

[Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
    public float timeOut;
    public bool detachChildren;

    public TimedObjectDestructor()
    {
        this.timeOut = 1f;
    }

    public virtual void Awake()
    {
        base.Invoke("DestroyNow", this.timeOut);
    }

    public virtual void DestroyNow()
    {
        if (this.detachChildren)
        {
            base.transform.DetachChildren();
        }
        UnityEngine.Object.DestroyObject(base.gameObject);
    }
}
