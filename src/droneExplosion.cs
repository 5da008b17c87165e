/*
 * A MonoBehaviour whose only member is an empty public constructor.
 */
using UnityEngine;

public class droneExplosion : MonoBehaviour {
	
	public droneExplosion()
	{
		
	}
}
