using UnityEngine;

public class NavigationArrow : MonoBehaviour {

    public GameObject missile;
    public GameObject arrow;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Runs every frame, so hiding the arrow elsewhere lasts at most one frame.
        arrow.active=true;
        // Points this object's forward axis at the missile.
        transform.LookAt(missile.transform.position);
	}
}
