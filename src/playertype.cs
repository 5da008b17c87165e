/*
 * Inspector-editable list of position records. Each record has a transform, a type number, angle
 * limits, an occupied flag and neighbour lists. There is no logic here.
 */
using UnityEngine;

[System.Serializable]
public class properties_play
{
	public Transform positions;
	public int positiontype;
	public float max_angle;
	public float min_angle;
	
	
	public bool occupied;
	
	public Transform[] neighbour;
	public int[] neighbournumber;
}

public class playertype : MonoBehaviour {
	
	public properties_play[] position_features;
	
}
