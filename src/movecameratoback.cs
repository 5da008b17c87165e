using UnityEngine;

/// <summary>
/// Has fields only and no behaviour.
/// </summary>
[System.Serializable]

public class movecameratoback : MonoBehaviour
{
public float rotationDamping = 3.0f;
public object distance;
public Transform target;

	public virtual void Update (){
	}

	public virtual void Main (){ } // End of Main
} // End of class
