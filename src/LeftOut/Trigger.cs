using UnityEngine;

public class Trigger : MonoBehaviour {

    // Use this for initialization
    public bool activated;
    void Start () {
	
	}
	
    /// <summary>
    /// Fires every physics step while the colliders overlap, so holding E picks the arrow up and
    /// then destroys it (not the root: an arrow stuck in an enemy hangs under it).
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (activated && other.name == "Player" && Input.GetKey(KeyCode.E))
        {
            other.gameObject.BroadcastMessage("PickUpArrow");
            Destroy(gameObject);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
