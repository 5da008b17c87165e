/*
 * Splits a trunk when it enters the collider named TriggerBlade. Both sides get gravity and
 * colliders and are detached, the joined trunk is hidden, and their SideTrunkMove scripts start.
 */
using UnityEngine;

public class DivideTrunk : MonoBehaviour {
	private GameObject TrunkUnito;
	private Transform sideA;
	private Transform sideB;
    
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update (){
		if (Input.GetMouseButtonDown (0)) {
			
		}
	}
	void OnTriggerEnter (Collider coll){
		if (coll.gameObject.name == "TriggerBlade") {
			sideA = transform.Find ("trunk side A");
			sideA.GetComponent<Rigidbody>().useGravity = true;
			sideA.GetComponent<CapsuleCollider>().enabled = true; 
			sideB = transform.Find ("trunk side B");
			sideB.GetComponent<Rigidbody>().useGravity = true;
			sideB.GetComponent<CapsuleCollider>().enabled = true;
			TrunkUnito = sideA.parent.gameObject;		
			// The sides are unparented before the trunk is deactivated, because hiding the parent
			// would otherwise hide them too.
			sideA.SetParent (null);
			sideB.SetParent (null);
			TrunkUnito.SetActive (false);
			sideA.GetComponent<SideTrunkMove>().enabled=true;
			sideB.GetComponent<SideTrunkMove>().enabled=true;


		}
	}
}
