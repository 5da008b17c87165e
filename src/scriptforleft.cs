using System;
using UnityEngine;

/// <summary>
/// Holds no behaviour.
/// </summary>
[System.Serializable]

public   class scriptforleft : MonoBehaviour { 
public virtual void Main (){ } // End of Main
} // End of class
