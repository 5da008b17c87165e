/*
 * Places the catapult on one of the waypoint objects named w1 to wN under "catapult_pos", found in
 * name order; the index comes from the static t, shared by all instances. fire sets the Animator
 * fire bool to its argument, while load sets the load bool only on a frame when L is pressed.
 */
using UnityEngine;

public class CataPultanimScript : MonoBehaviour
{
    Animator anim;
    public static int t = 0;
    int h_fire = Animator.StringToHash("fire");
    int h_load = Animator.StringToHash("load");
    int length;
    public GameObject[] way;
    playertype play;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();

        length = GameObject.Find("catapult_pos").transform.childCount;
        Debug.Log("length of count " + length);
        way = new GameObject[length];
        for (int i = 0; i < length; i++)
        {
            way[i] = GameObject.Find("catapult_pos").transform.Find("w" + (i + 1)).gameObject;

        }
        play = GameObject.Find("catapult_pos").GetComponent<playertype>();
        gameObject.transform.position = way[t].transform.position;


    }

    // Update is called once per frame
    void Update()
    {
    }


    void fire(bool a)
    {
        if (a)
        {
            anim.SetBool(h_fire, true);
        }
        else {
            anim.SetBool(h_fire, false);
        }

    }
    void load(bool a)
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            anim.SetBool(h_load, true);
        }
        else {
            anim.SetBool(h_load, false);
        }
    }
}
