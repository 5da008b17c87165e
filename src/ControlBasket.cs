using UnityEngine;

/// <summary>
/// Keeps the basket object on the hook every frame; only position is copied, not rotation.
/// </summary>
public class ControlBasket : MonoBehaviour
{
    //Posizione cestino
    public Transform hookPosition;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.position = hookPosition.position;
    }
}
