/*
 * Inspector-editable list of position records. Each record has a transform, an occupied flag,
 * cant_fire_at and positiontype numbers, neighbour lists and an enemiesAtPos count.
 */
using UnityEngine;

[System.Serializable]
public class properties
{
	public Transform positions;
	public bool occupied;
	public int cant_fire_at;
	public int positiontype;
	
	
	public Transform[] neighbour;
	public int[] neighbournumber;
	public int enemiesAtPos;
}

public class position : MonoBehaviour {
	
	public properties[] positionfeature;
	
}
