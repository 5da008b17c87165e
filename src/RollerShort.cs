using UnityEngine;

public class RollerShort : MonoBehaviour {
    private MeshRenderer meshRend;

    private float textOffset;
    private Vector2 offset;

    // Use this for initialization
    void Start () {
        meshRend = transform.GetComponent<MeshRenderer>();
    }

    // Update is called once per frame
    void Update () {
        // The shift is per frame, not per second, so faster frame rates scroll faster.
        textOffset -= 0.01f;
        offset = new Vector2(textOffset, 0f);
        meshRend.material.mainTextureOffset = offset;
    }
}
