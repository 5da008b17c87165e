/*
 * Tracks which zone in a chain the player is in, using trigger volumes named 0-1, 1-2, 2-3 and 3-4
 * on the boundaries between zones. When the collider named Bip01 Spine1 enters a boundary, the
 * shared enemy_ai.playerpos is set to the zone on the other side. For every boundary except 2-3,
 * the main camera's horizontal angle limits also change. If the body then leaves back the way it
 * came, the step is reversed. The static changed flag marks a recent change and is lowered in
 * Update once the shared timer passes 4 seconds.
 */
using UnityEngine;

public class player_pos : MonoBehaviour
{

    float x;
    bool forward;
    bool backward;

    public static bool changed = false;
    /// <summary>
    /// Static, so the Update of every instance adds to the same timer while changed is true.
    /// </summary>
    public static float time = 0;

    void Start()
    {

    }

    void Update()
    {
        if (changed)
        {
            time += Time.deltaTime;
            if (time > 4)
            {
                changed = false;
                time = 0;
            }
        }

    }

    void OnTriggerEnter(Collider hit)
    {

        if (hit.gameObject.name == "Bip01 Spine1")
        {
            // The entry x is kept so OnTriggerExit can tell which side the body left by.
            x = hit.transform.position.x;


            if (transform.name == "0-1")
            {
                // From zone 0, this boundary moves to zone 1; from any other value, it sets zone
                // 0.
                if (enemy_ai.playerpos == 0)
                {

                    Camera.main.GetComponent<ShooterGameCamera>().minHorizontalAngle = -50;
                    Camera.main.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 80;

                    enemy_ai.playerpos = 1;
                    forward = true;
                    backward = false;

                }
                else
                {

                    Camera.main.GetComponent<ShooterGameCamera>().minHorizontalAngle = -40;
                    Camera.main.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 85;



                    enemy_ai.playerpos = 0;
                    backward = true;
                    forward = false;

                }
            }

            if (transform.name == "1-2")
            {
                // From zone 1, this boundary moves to zone 2; from any other value, it sets zone
                // 1.
                if (enemy_ai.playerpos == 1)
                {

                    Camera.main.GetComponent<ShooterGameCamera>().minHorizontalAngle = -70;
                    Camera.main.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 85;

                    enemy_ai.playerpos = 2;
                    forward = true;
                    backward = false;


                }
                else
                {

                    Camera.main.GetComponent<ShooterGameCamera>().minHorizontalAngle = -40;
                    Camera.main.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 85;


                    enemy_ai.playerpos = 1;
                    backward = true;
                    forward = false;


                }

            }

            if (transform.name == "2-3")
            {
                // Only enemy_ai.playerpos changes here; the camera limits stay as they were.
                if (enemy_ai.playerpos == 2)
                {

                    enemy_ai.playerpos = 3;
                    forward = true;
                    backward = false;

                }
                else
                {

                    enemy_ai.playerpos = 2;
                    backward = true;
                    forward = false;

                }

            }
            if (transform.name == "3-4")
            {
                if (enemy_ai.playerpos == 3)
                {

                    // Both directions use the same angle limits at this boundary.
                    Camera.main.GetComponent<ShooterGameCamera>().minHorizontalAngle = -70;
                    Camera.main.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 115;



                    enemy_ai.playerpos = 4;
                    forward = true;
                    backward = false;

                }
                else
                {

                    Camera.main.GetComponent<ShooterGameCamera>().minHorizontalAngle = -70;
                    Camera.main.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 115;


                    enemy_ai.playerpos = 3;

                    backward = true;
                    forward = false;

                }
            }

            // Raised on any spine entry, including a trigger whose name matches none of the four
            // boundaries.
            changed = true;
        }

    }

    void OnTriggerExit(Collider hit)
    {
        if (hit.gameObject.name == "Bip01 Spine1")
        {
            float tempx = hit.transform.position.x;
            // Leaving at a smaller x after a forward step reverses that step. For example,
            // entering 1-2 at x = 5 moves to zone 2, and then leaving at x = 4 returns playerpos
            // to 1.
            if (tempx < x && forward)
            {
                enemy_ai.playerpos--;
                changed = true;
            }
            else if (tempx > x && backward)
            {
                enemy_ai.playerpos++;
                changed = true;
            }
        }

    }
}
