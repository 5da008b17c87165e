// Stands in for Standard Assets' GrayscaleEffect image effect: the shader it draws with (nothing is drawn here).
using UnityEngine;

public class GrayscaleEffect : MonoBehaviour
{
	public Shader shader;
}
