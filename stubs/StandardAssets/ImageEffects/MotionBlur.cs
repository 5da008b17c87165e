// Stands in for Standard Assets' MotionBlur image effect: its shader and amount (nothing is drawn here).
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
	public Shader shader;
	public float blurAmount = 0.8f;
}
