/*
 * Toggles the static enemy_ai.baric flag as an object named exactly "hide idle2" passes through
 * this trigger. On entry it flips the flag, records which way the flag went and stores the entry
 * x. On exit it undoes a flip to true if x has decreased, and undoes a flip to false if x has
 * increased.
 */
using UnityEngine;

public class tunnelPlanescript : MonoBehaviour
{

	float x;
	bool forward;
	bool backward;

	public tunnelPlanescript()
	{
	}

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.name == "hide idle2")
        {
            if (!enemy_ai.baric)
            {
                enemy_ai.baric = true;
                forward = true;
                backward = false;
            }
            else
            {
                enemy_ai.baric = false;
                forward = false;
                backward = true;
            }
            x = hit.transform.position.x;
        }
    }

    private void OnTriggerExit(Collider hit)
    {
        if (hit.gameObject.name == "hide idle2")
        {
            float tempx = hit.transform.position.x;
            // Example: entry at x 5 sets baric to true, and an exit at x 3 returns it to false; an
            // exit at x 7 keeps it true.
            if ((tempx < x) && forward)
            {
                enemy_ai.baric = false;
            }
            else if ((tempx > x) && backward)
            {
                enemy_ai.baric = true;
            }
                
                
        }
    }
}
