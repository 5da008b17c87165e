using UnityEngine;

// How fast a horse cart runs and turns: HorseControl moves the cart by these.
public class HorseCartcontroller : MonoBehaviour
{
	public float movementSpeed = 1f;
	public float turningSpeed = 1f;
}
