using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivateRigidBody : MonoBehaviour
{
    public Transform TrunkRullo; //Tronco in movimento
    public Transform TrunkStart; //Tronco fermo sul carrello
    public Transform segnaposto; //Punto di dove verrà istanziato il secondo TrunkStart
    public Transform TrunkPosition; //Punto dove verrà istanziato il TrunkRullo
    private Quaternion TrunkFinalRotation;//Rotazione del tronco dopo il cambio coordinata di rotazione
    private GameObject ColliderBarriera; //collider della porta

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    //Funzione trigger
    void OnTriggerEnter(Collider coll)
    {
        //Se l'oggetto con cui abbiamo colliso si chiama End, togli il rigid body dal tronco
        if (coll.gameObject.name == ("End"))
        {
            // The Animator is disabled first so it stops writing the transform and physics can
            // move the log. The solid collider lets it land on Base.
            GetComponent<Animator>().enabled = false;
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<Rigidbody>().useGravity = true;
            GetComponent<CapsuleCollider>().isTrigger = false;
            // The barrier is kept so the reset can reactivate it after it is hidden here.
            ColliderBarriera = coll.gameObject;
            coll.gameObject.SetActive(false);
        }
    }

    //Funzione collisione
    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.name == ("Base"))
        {
            // The reset runs 4 seconds after landing.
            StartCoroutine(Instantiate());
        }


    }



    /* 
        * Funzione che aspetterà 4 secondi e poi instanzierà il tronco corrente col tronco di start
        * 
    */
    IEnumerator Instantiate()
    {
        yield return new WaitForSeconds(4);
        TrunkFinalRotation = transform.rotation;
        Transform trunkInst = Instantiate(TrunkRullo, TrunkPosition.position, TrunkPosition.rotation);
        // Restores the animated, kinematic trigger state so the object behaves as before if
        // reactivated.
        GetComponent<Animator>().enabled = true;
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<CapsuleCollider>().isTrigger = true;
        Transform trunkInst2 = Instantiate(TrunkStart, segnaposto.transform.position,  segnaposto.transform.rotation);
        // Forces unit scale whatever the prefab's scale.
        trunkInst2.localScale = new Vector3(1, 1, 1);
        ColliderBarriera.SetActive(true);
        // The object is deactivated rather than destroyed.
        gameObject.SetActive(false);
    }
}
