using UnityEngine;

[System.Serializable]
public class Trigger : MonoBehaviour {
    public bool activated;

    public virtual void OnTriggerStay(Collider other) {
        if (activated && other.name == "Player" && Input.GetKey(KeyCode.E)) {
            other.gameObject.BroadcastMessage("PickUpArrow");
            // Destroys the whole root hierarchy, so the pickup is gone once taken.
            Destroy(this.transform.root.gameObject);
        }
    }

    public virtual void Main() {
    }
}
