/*
 * RunAnim and SetPosition take an animation state and position and rotation arrays, but their
 * bodies are empty, as are those of Start and Update.
 */
using UnityEngine;

public class remote : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    void Update()
    {
    }

    public void RunAnim(int state) { }
    internal void SetPosition(float[] resultPos, float[] resultRot)
    {

    }
}
