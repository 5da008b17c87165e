/*
 * Empty MonoBehaviour whose Main does nothing, so attaching it adds no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class checkingenemy : MonoBehaviour
{

    public virtual void Main()
    {
    }
}
