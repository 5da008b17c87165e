using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swings the crane through Animator bools. Rope and basket are unparented while the crane is idle
/// so their own animation plays in world space. They are parented only during a swing so they turn
/// with the crane.
/// </summary>
public class ControlGru : MonoBehaviour
{
    //angolo di rotazione gru avanti
    public float ForwardAngleRotation;
    //angolo di rotazione gru indietro
    public float BackAngleRotation;

    //variabili di supporto
    //Animator gru
    private Animator gruAnimator;
    //Corda
    private Transform child1Rope;
    //Cestino
    private Transform child2Basket;
    //angolo di rotazione gru avanti
    private float ForwardAngleRotationInt;
    //angolo di rotazione gru indietro
    private float BackAngleRotationInt;

    // Start is called before the first frame update
    void Start()
    {
        //Assegnazione variabili di supporto
        gruAnimator = GetComponent<Animator>(); //animatore della gru
        // Find searches under this transform, so "rope" and "baskettHook" must be its children.
        child1Rope = GetComponentInChildren<Transform>().Find("rope"); //corda
        child2Basket = GetComponentInChildren<Transform>().Find("baskettHook"); //cestino
        
        //Prima del movimento, detachhiamo la corda e il cestino dalla gru
        child1Rope.transform.SetParent(null);
        // Detached before any input so the idle rope animation is not moved by the crane.
        child2Basket.transform.SetParent(null);

        //Setto l'angolo di rotazione
        ForwardAngleRotationInt = transform.localRotation.eulerAngles.y;
        // Targets are absolute yaws taken once at Start, e.g. start 90 with ForwardAngleRotation
        // 45 gives 135.
        ForwardAngleRotationInt += ForwardAngleRotation;
        BackAngleRotationInt = transform.localRotation.eulerAngles.y;
        BackAngleRotationInt += BackAngleRotation;
    }

    // Update is called once per frame
    void Update()
    {
        //Se premiamo mouse
        if (Input.GetMouseButtonDown(0))
        {
            //Inizio movimento in avanti
            gruAnimator.SetBool("StartFWDMotion", true);
            // Raising the opposite Stop and clearing its Start cancels a backward swing in
            // progress.
            gruAnimator.SetBool("StopBWDMotion", true);
            gruAnimator.SetBool("StartBWDMotion", false);
            //disabilitiamo l'animazione della corda e del cestino
            child1Rope.GetComponent<Animator>().enabled = false;
            // The rope Animator is disabled before reparenting so it does not drive the rope while
            // it rides the crane.
            child1Rope.transform.SetParent(transform);
            child2Basket.transform.SetParent(transform);
        }

        // The right button mirrors the left one for the backward swing.
        if (Input.GetMouseButtonDown(1))
        {
            //Inizio movimento in indietro
            gruAnimator.SetBool("StartBWDMotion", true);
            gruAnimator.SetBool("StopFWDMotion", true);
            gruAnimator.SetBool("StartFWDMotion", false);
            //disabilitiamo l'animazione della corda e del cestino
            child1Rope.GetComponent<Animator>().enabled = false;
            child1Rope.transform.SetParent(transform);
            child2Basket.transform.SetParent(transform);
        }

        //Se la variabile in movimento in avanti è true
        if (gruAnimator.GetBool("StartFWDMotion") == true)
        {
            //Se la rotazione della gru supera l'angolo prestabilito in anticipo
            float gruYaw = transform.localRotation.eulerAngles.y;
            // Past 360 the reported yaw restarts from 0, so a target beyond 360 is compared on the
            // same unwrapped scale.
            if (ForwardAngleRotationInt >= 360f && gruYaw < ForwardAngleRotationInt - 180f)
            {
                gruYaw += 360f;
            }
            if (gruYaw >= ForwardAngleRotationInt)
            {
                // Clearing Start here ensures this block runs only once per swing.
                gruAnimator.SetBool("StopFWDMotion", true);
                gruAnimator.SetBool("StartFWDMotion", false);
                //riabilitiamo l'animazione della corda e del cestino
                child1Rope.transform.SetParent(null);
                child2Basket.transform.SetParent(null);
                // The Animator is re-enabled after detaching and rewound to time 0, so the drop
                // always starts from its first frame.
                child1Rope.GetComponent<Animator>().enabled = true;
                child1Rope.GetComponent<Animator>().ForceStateNormalizedTime(0f);
                child1Rope.GetComponent<Animator>().SetBool("RopeDown", true);
            }
        }
        //Se la variabile in movimento in indietro è true
        if (gruAnimator.GetBool("StartBWDMotion") == true)
        {
            //Se la rotazione della gru supera l'angolo prestabilito in anticipo
            if (transform.localRotation.eulerAngles.y <= BackAngleRotationInt)
            {
                // Mirror of the forward stop, with the comparison reversed because the back target
                // is reached by decreasing yaw.
                gruAnimator.SetBool("StopBWDMotion", true);
                gruAnimator.SetBool("StartBWDMotion", false);
                //riabilitiamo l'animazione della corda e del cestino
                child1Rope.transform.SetParent(null);
                child2Basket.transform.SetParent(null);
                child1Rope.GetComponent<Animator>().enabled = true;
                child1Rope.GetComponent<Animator>().ForceStateNormalizedTime(0f);
                child1Rope.GetComponent<Animator>().SetBool("RopeDown", true);
            }
        }
    }
}
