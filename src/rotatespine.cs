/*
 * Aims a character's spine in LateUpdate, after animation. Start picks Euler offsets for the
 * chosen weapon and device. For an object tagged Player, LateUpdate then either turns the whole
 * object to the camera's rotation (spear) or points spine at a spot point units along the camera's
 * view ray and applies the offsets. Other objects point spine at lookPosition as it stands, since
 * that branch does not update it. The static died flag is shared by every instance and reset in
 * each Start; when set, it stops player aiming, as do run state and fortut.
 */
using UnityEngine;

public class rotatespine : MonoBehaviour
{
    public static bool died;
    Quaternion vecttoq;
    [HideInInspector]
    public Transform parent, aimtarget;
    public bool fortut;
    Vector3 pivottocont;
    public Transform spine;
    public Transform spearSpine;
    public GameObject targetHit;
    public Vector3 lookPosition;

    public float aimingZ = -81.91f;
    public float aimingX = 5f;
    public float aimingY = -13.39f;
    public float point = 26.7f;
    void Start()
    {
        // parent is this same transform, so vecttoq below is the identity rotation.
        parent = this.transform;
        // An object named target1 must exist at Start.
        aimtarget = GameObject.Find("target1").transform;
        died = false;

        Quaternion quatence = Quaternion.Inverse(parent.rotation);
        vecttoq = quatence * transform.rotation;

        // Creates an empty scene object. In non-bot multiplayer, it is moved each frame to 35
        // units along the camera ray.
        targetHit = new GameObject();

        // These assignments overwrite the inspector values. Spear and non-spear offsets are set
        // first; phone builds then override them for EMP and repeat the spear values.
        if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
        {
            aimingZ = 1.69f;
            aimingX = -0.74f;
            aimingY = -6f;
        }
        else
        {
            aimingZ = -82f;
            aimingX = -2.4f;
            aimingY = -11.55f;
        }

        if (SceneLoader.isPhone)
        {
            if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.EMP)
            {
                aimingZ = -77.29f;
                aimingX = -5.96f;
                aimingY = -8.3f;
           

            }
            else if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
            {
                aimingZ = 1.69f;
                aimingX = -0.74f;
                aimingY = -6f;
            }
        }
    }

    /// <summary>
    /// LateUpdate runs after the Animator has posed the skeleton, so these rotations replace the
    /// animated spine pose for this frame.
    /// </summary>
    void LateUpdate()
    {
        if (transform.tag == "Player")
        {
            if (ShooterGameCamera.run_state == false && !died && !fortut)
            {
                Vector3 currentEulorAngles = Vector3.zero;
                if (!fortut)
                {
                    currentEulorAngles = new Vector3(aimingX, aimingY, aimingZ);
                }


                Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);

                // With point at 26.7, the aim spot is 26.7 units in front of the camera along its
                // forward axis.
                lookPosition = ray.GetPoint(point);

                if (PlayGameType.singlePlayWeapon == SinglePlayWeapon.Spear)
                {
                    
                    Quaternion quatence = Quaternion.Inverse(parent.rotation);
                    // Because vecttoq is the identity, the object simply takes the camera's
                    // rotation before the offsets are added.
                    transform.rotation = Camera.main.transform.rotation * vecttoq;
                    transform.Rotate(new Vector3(aimingX, aimingY, aimingZ));
                }
                else
                {
                    // LookAt points spine's forward axis at the spot, and then the Euler offsets
                    // rotate the spine in its own space.
                    spine.LookAt(lookPosition);
                    spine.Rotate(currentEulorAngles, Space.Self);
                    if (BIOMenu.gameType == GameType.MultiPlayer && GlobalScript.isAIBot == false)
                    {
                        // Only a non-bot multiplayer player reaches this; targetHit is placed
                        // farther out than the aim spot, at 35 units.
                        GetComponent<PlayerLocal>().SetSpine();
                        targetHit.transform.position = ray.GetPoint(35.0f);
                    }
                }
            }
        }
        else
        {
            Vector3 currentEulorAngles = Vector3.zero;
            currentEulorAngles = new Vector3(aimingX, aimingY, aimingZ);


            Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);

            // For objects not tagged Player, spine aims at lookPosition without reading the new
            // ray.
            spine.LookAt(lookPosition);
            spine.Rotate(currentEulorAngles, Space.Self);
        }
    }

    /// <summary>
    /// Sets a fixed set of offsets that every later LateUpdate frame uses.
    /// </summary>
    public void ChangeAngle()
    {
        aimingX = 0;
        aimingY = -65f;
        aimingZ = -105f;
    }
}
