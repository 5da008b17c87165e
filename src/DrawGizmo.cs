/*
 * Component with a public size value and empty Start and Update methods.
 */
using UnityEngine;

public class DrawGizmo : MonoBehaviour
{
    public float size = 1;
    void Start()
    {
    }

    void Update()
    {
    }
}
