/*
 * Declares tutorial state (a static instance slot, scene object references, an enemy-dead flag and
 * a distance of 400), but Start, Update and ShowArrow have empty bodies, so nothing here runs.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour
{

    public static TutorialController instance;
    public GameObject[] movingPlaces;
    public GameObject soldierTarget;
    public GameObject player;
    public GameObject directionArrow;
    public GameObject arrowPosition;
    private GameObject arrowInstance;
    private bool once = true;
    public bool isenemyDead = false;
    private int distance = 400;

    public TutorialController()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void ShowArrow(GameObject go)
    {
    }
}
