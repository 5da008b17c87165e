/*
 * Sets a sawmill running when StartSawMill is called. It shows trunk_2_pieces under this object's
 * parent, then turns on the blade's Animator and the RollerLong and RollerShort scripts found
 * under the grandparent.
 */
using UnityEngine;

public class ActivateSawMill : MonoBehaviour {
	public Transform Trunk;
	private Transform parentTransform;
    private Transform parentParentTransform;

    // Use this for initialization
    void Start () {
		

	}

	void StartSawMill(){
		// The parent and grandparent are read on each call, so the search follows the hierarchy as
		// it stands at that moment.
		parentTransform = transform.parent;
        parentParentTransform = parentTransform.parent;
        // Passing true also returns inactive objects, so the hidden trunk_2_pieces can be found
        // and shown.
        Transform[] allChildren = parentTransform.GetComponentsInChildren<Transform>(true);
		foreach (Transform child in allChildren) {
				if(child.gameObject.name == "trunk_2_pieces"){	
				child.gameObject.SetActive(true);
					}
			}
        Transform[] allChildrenParent = parentParentTransform.GetComponentsInChildren<Transform>(true);
        foreach (Transform child in allChildrenParent) {
            if (child.gameObject.name == "blade")
            {
                child.gameObject.GetComponent<Animator>().enabled = true;
            }
            if (child.gameObject.name == "roller long")
            {
                child.gameObject.GetComponent<RollerLong>().enabled = true;
            }
            if (child.gameObject.name == "roller short")
            {
                child.gameObject.GetComponent<RollerShort>().enabled = true;
            }
        }
    }
}
