/*
 * Declares an empty serializable component that holds no fields, state or behaviour.
 */
using UnityEngine;


[System.Serializable]
public class AI : MonoBehaviour {
	public AI() {
	}
}
