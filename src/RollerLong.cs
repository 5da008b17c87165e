using UnityEngine;

public class RollerLong : MonoBehaviour {
    private MeshRenderer meshRend;

    private float textOffset;
    private Vector2 offset;

    // Use this for initialization
    void Start () {
        meshRend = transform.GetComponent<MeshRenderer>();
    }

    // Update is called once per frame
    void Update () {
        // The texture moves 0.01 each frame, so scroll speed follows frame rate.
        textOffset -= 0.01f;
        offset = new Vector2(textOffset,0f);
        meshRend.material.mainTextureOffset = offset;
    }
}
