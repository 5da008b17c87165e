/*
 * Launches enemyrocket prefabs from the child named Firepos. While the static Fire flag, shared by
 * every launcher, is true, Update spawns a rocket each time the timer passes firerate, which Start
 * sets to 3 seconds.
 */
using UnityEngine;

public class rocketfire : MonoBehaviour
{
    public Transform rocketlaunch;
    public float timer;
    public Transform rockliquid;
    private int log;
    public GUISkin outrange;
    public static bool Fire;
    public float firerate;
    public GameObject rocket_type;
    GameObject tempo;
    void Start()
    {
        firerate = 3;
        rockliquid = transform.Find("Firepos");
    }

    void OnEnable()
    {
        // Reset on every enable, so a re-enabled launcher waits a full interval before firing.
        timer = 0f;
        log = 1;
        rocket_type = Resources.Load("enemyrocket") as GameObject;
    }

    // Update is called once per frame
    void Update()
    {
        // The timer keeps growing while Fire is false, so the first shot comes as soon as Fire
        // turns true once the interval has passed.
        timer = timer + Time.deltaTime;
        if (Fire && timer > firerate)
        {
            timer = 0;
            tempo = Instantiate(Resources.Load("enemyrocket")) as GameObject;
            tempo.transform.position = rockliquid.position;
            log = 0;
        }

    }

}
