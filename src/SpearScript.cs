/*
 * Launches pooled spear projectiles and tracks remaining ammunition. Start finds the scene's
 * ArrowPool. The Fire coroutine waits, takes a spear from that pool and aims it from the static
 * startPos toward the static pos through SpearThrowScript. It then plays the fire sound and
 * decrements arrowCount, and PickUpArrow adds one back.
 */
using System;
using UnityEngine;

[Serializable]
public class SpearScript : MonoBehaviour
{
	public AudioClip pickUp;

	public float initialSpeed = 30f;

	public float reloadTime = 0.5f;

	public int arrowCount = 20;

	private float lastShot = -10f;

	public GameObject launchPosition;

	public GameObject anim;

	public AudioClip soundFire;

	public float waitTime = 0.1f;

	public GameObject arrowGO;

	private float initSpeed;

	[NonSerialized]
	public static bool inrange;

	public LayerMask layerM;

	public Font font;

	public Color color;

	public Camera[] Cameras;

	public Camera mainCamera;

	public float zoomSpeed;

	public float FOV = 30f;

	public ArrowPool reference;

	public FirstAnimatorScript FAS;

	[NonSerialized]
	[HideInInspector]
	public static Vector3 pos;

	[NonSerialized]
	[HideInInspector]
	public static Vector3 startPos;

	public AudioSource shootSound;

	public virtual void Start()
	{
		// Fire depends on this lookup; if the scene has no ArrowPool, reference stays null.
		reference = UnityEngine.Object.FindObjectOfType(typeof(ArrowPool)) as ArrowPool;
	}

	public virtual void Update()
	{
	}

	public virtual System.Collections.IEnumerator Fire()
	{
		yield return new WaitForSeconds(waitTime);
		GameObject arrow = reference.GetPooledObject();
		((SpearThrowScript)arrow.GetComponent(typeof(SpearThrowScript))).finalPos = pos;
		arrow.transform.position = startPos;
		arrow.transform.rotation = Camera.main.GetComponent<Camera>().transform.rotation;
		((SpearThrowScript)arrow.GetComponent(typeof(SpearThrowScript))).speed = 100f;
		((SpearThrowScript)arrow.GetComponent(typeof(SpearThrowScript))).Initialize();
		arrow.SetActive(true);
		// A fire sound that is already playing is not restarted.
		if (!shootSound.isPlaying)
		{
			shootSound.clip = soundFire;
			UnityEngine.Debug.Log("ARROW SOUND");
			shootSound.Play();
		}
		lastShot = Time.time;
		arrowCount--;
		// This final wait only delays the coroutine's end; the shot is already complete.
		yield return new WaitForSeconds(1);
	}

	public virtual void PickUpArrow()
	{
		arrowCount++;
		GetComponent<AudioSource>().clip = pickUp;
		GetComponent<AudioSource>().Play();
	}

	public virtual void Main()
	{
	}
}
