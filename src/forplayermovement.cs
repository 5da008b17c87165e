using System;
using UnityEngine;

/// <summary>
/// Holds no behaviour.
/// </summary>
[System.Serializable]

public class forplayermovement : MonoBehaviour { 
public virtual void Main (){ } // End of Main
} // End of class
