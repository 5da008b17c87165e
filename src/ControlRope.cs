using UnityEngine;

/// <summary>
/// Forwards the rope Animator's animation events to the basket Animator, so it must sit on the rope
/// object.
/// </summary>
public class ControlRope : MonoBehaviour
{
    //Trasforma del cestino
    public Transform childBasket;
    private Animator basketAnimator;

    // Start is called before the first frame update
    void Start()
    {
        //Assegnazione variabili
        basketAnimator = childBasket.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Funzione chiamata da animatore della corda e inizia la discesa della corda
    void StartDown()
    {
        basketAnimator.SetBool("StartDown", true);
        Debug.Log("Inizio discesa");
    }

    //Funzione chiamata da animatore della corda e inzia la salita della corda
    void StartUp()
    {
        // StartDown is cleared before StartUp is raised so the basket cannot stay in or re-enter
        // the descent.
        basketAnimator.SetBool("NoMotion",true);
        basketAnimator.SetBool("StartDown", false);
        basketAnimator.SetBool("StartUp", true);
        Debug.Log("Inizio salita");
    }
}
