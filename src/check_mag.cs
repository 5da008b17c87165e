/*
 * Reveals a fire and smoke effect and the mesh once the object named Player_72 comes within 200
 * units. Later, it destroys the object once that player is more than 250 units away. The distance
 * is checked about every three seconds of unpaused time.
 */
using UnityEngine;

public class check_mag : MonoBehaviour
{
    public bool done;
    private Transform player;
    public ParticleSystem fire, smoke;
    private float time2 = 0;
    void Start()
    { 
        player = GameObject.Find("Player_72").transform;
    }

    void Update()
    {
       if(FirstAnimatorScript.Game_Pause ==true)
            return;
       // The timer does not advance while paused, because Update returns before the increment.
       if (time2 > 3)
       {
           check_mag1();
           time2 = 0;
       }

       time2 += Time.deltaTime;
    }

    void check_mag1()
    {
        float dist = (this.transform.position - player.position).magnitude;
        // The 200–250 gap means a player near one radius neither re-triggers the effect nor causes
        // destruction. Setting done makes Play run only on the first reveal.
        if (dist < 200 && !done)
        {
            fire.enableEmission = true;
            smoke.enableEmission = true;
            fire.Play();
            smoke.Play();
            this.transform.GetComponent<MeshRenderer>().enabled = true;
            done = true;
        }
        else if (dist > 250 && done)
        {

            Destroy(this.gameObject);
        }
    }
}
