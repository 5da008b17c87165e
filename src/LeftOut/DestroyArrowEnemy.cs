/*
 * Empty frame update plus a three-second coroutine that does nothing afterwards.
 */
using System.Collections;
using UnityEngine;

public class DestroyArrowEnemy : MonoBehaviour
{
	void Update ()
	{
	}
    System.Collections.IEnumerator wait()
	{
		yield return new WaitForSeconds(3f);
	}
}
