/*
 * Starts rendering through camera1 with camera2 disabled; from the first frame the T key is held,
 * camera2 takes over and stays active.
 */
using System;
using UnityEngine;

[Serializable]
public class CAMERASWITCH : MonoBehaviour
{
	public Camera camera1;

	public Camera camera2;

	public virtual void Start()
	{
		camera1.enabled = true;
		camera2.enabled = false;
		UnityEngine.Debug.Log((object)"123");
	}

	public virtual void Update()
	{
		if (Input.GetKey("t"))
		{
			UnityEngine.Debug.Log((object)"1234");
			camera1.enabled = false;
			camera2.enabled = true;
		}
	}

	public virtual void Main()
	{
	}
}
