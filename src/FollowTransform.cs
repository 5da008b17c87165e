/*
 * Copies the target's position onto this object every frame, and its forward direction too when
 * faceForward is set; Start caches the transform that Update writes to.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowTransform : MonoBehaviour
{
    public Transform targetTransform;
    public bool faceForward;
    private Transform thisTransform;

    public virtual void Start()
    {
        this.thisTransform = base.transform;
    }

    public virtual void Update()
    {
        this.thisTransform.position = this.targetTransform.position;
        if (this.faceForward)
        {
            this.thisTransform.forward = this.targetTransform.forward;
        }
    }
}
