using UnityEngine;

[System.Serializable]
public class Trigger : MonoBehaviour {
    public bool activated;

    public virtual void OnTriggerStay(Collider other) {
        if (activated && other.name == "Player" && Input.GetKey(KeyCode.E)) {
            other.gameObject.BroadcastMessage("PickUpArrow");
            // Destroys this spear (not the root: a spear stuck in an enemy hangs under it), so the
            // pickup is gone once taken.
            Destroy(this.gameObject);
        }
    }

    public virtual void Main() {
    }
}
