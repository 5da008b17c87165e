/*
 * Each frame, unless the camera is in run state or the shared died flag is set, sets this object's
 * rotation to the camera's rotation combined with its rotation relative to parent captured at
 * Start. It also draws a green debug ray along the object's forward axis.
 */
using UnityEngine;

public class rotatespine1 : MonoBehaviour
{
    Quaternion vecttoq;
    public Transform parent, aimtarget;
    Vector3 pivottocont;
    public static bool died;

    void Start()
    {
        died = false;
        Quaternion quatence = Quaternion.Inverse(parent.rotation);
        // Rotation relative to parent at Start. parent must be assigned in the inspector before
        // Start runs.
        vecttoq = quatence * transform.rotation;
    }

    void Update()
    {
        if (ShooterGameCamera.run_state == false && !died)
        {
            Quaternion quatence = Quaternion.Inverse(parent.rotation);
            transform.rotation = Camera.main.transform.rotation * vecttoq;
            pivottocont = quatence * (aimtarget.position - transform.position);
            Debug.DrawRay(transform.position, transform.forward, Color.green);
        }
    }
}
