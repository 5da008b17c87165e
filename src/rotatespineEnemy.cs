/*
 * Each frame, unless the camera is in run state, the shared died flag is set, or fortut is true,
 * turns this object to the main camera's rotation. It then tilts the object one degree about its
 * local x axis and draws a green debug ray along its forward axis.
 */
using UnityEngine;

public class rotatespineEnemy : MonoBehaviour
{
    public static bool died;
    Quaternion vecttoq;
    [HideInInspector]
    public Transform parent, aimtarget;
    public bool fortut;
    Vector3 pivottocont;

    void Start()
    {
        // parent is this transform, so vecttoq is the identity and the object takes the camera's
        // rotation exactly.
        parent = this.transform;
        // An object named hide idle2 must exist at Start.
        aimtarget = GameObject.Find("hide idle2").transform;
        died = false;


        Quaternion quatence = Quaternion.Inverse(parent.rotation);
        vecttoq = quatence * transform.rotation;
    }

    void Update()
    {
        if (ShooterGameCamera.run_state == false && !died && !fortut)
        {
            Quaternion quatence = Quaternion.Inverse(parent.rotation);
            transform.rotation = Camera.main.transform.rotation * vecttoq;
            transform.Rotate(new Vector3(-1f, 0, 0));

            pivottocont = quatence * (aimtarget.position - transform.position);
            Debug.DrawRay(transform.position, transform.forward, Color.green);
        }
    }

}
