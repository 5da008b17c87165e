/*
 * On each unpaused frame, places this object at the turret's position, one unit lower, and moved
 * back along the tank's forward direction turned by the turret's local yaw. The backward distance
 * shrinks as the turret turns sideways.
 */
using UnityEngine;

public class locus : MonoBehaviour
{
    public Transform turret;
    public Transform tank;
    public float distance;
    public float max_distance, min_distance;
    public float new_dis;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (FirstAnimatorScript.Game_Pause == true)
            return;

        float fobulyteRotation = turret.localEulerAngles.y;
        Quaternion fobulyteQuat = Quaternion.Euler(0f, fobulyteRotation, 0f);

        // |cos(yaw)| × max_distance. With max_distance 3, yaw 0 gives 3, yaw 60 gives 1.5, and yaw
        // 90 gives 0.
        distance = Mathf.Abs(Mathf.Cos(fobulyteRotation * Mathf.PI / 180f)) * max_distance;
        new_dis = distance;
        distance = Mathf.Clamp(distance, min_distance, max_distance);
        // These thresholds test the unclamped new_dis, so they override the clamp. A raw 1.5
        // becomes 1.6 and a raw 1.95 becomes 1.9, whatever min_distance is.
        if (new_dis < 1.9f)
        {
            distance = 1.6f;
        }
        else if (new_dis < 2f)
        {

            distance = 1.9f;

        }

        transform.position = turret.position;
        transform.position -= fobulyteQuat * tank.forward * distance;
        transform.position -= new Vector3(0, 1f, 0);
    }
}
