/*
 * Each time initial runs as a coroutine, it waits timestartwait seconds and then spawns one random
 * prefab from obj at SpawnPoints.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]

public class try2 : MonoBehaviour
{
public Transform SpawnPoints;
public int timestartwait;
int i;
public GameObject[] obj = new GameObject[5];

public virtual void Start (){
}

public virtual IEnumerator initial(Vector2 mul) {
yield return new WaitForSeconds(timestartwait);
		Transform pos = SpawnPoints ;

// Integer Range excludes obj.Length, so any slot can be picked and each slot should hold a prefab.
GameObject objs = (GameObject) Instantiate (obj [UnityEngine.Random.Range (0, obj.Length)], pos.position, pos.rotation);
}

public virtual void Main (){ } // End of Main
} // End of class
