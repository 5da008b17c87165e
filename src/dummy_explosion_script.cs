/*
 * Makes the object a one-shot explosive. The first collision spawns an explosion prefab at the
 * contact point, and an object that never collides is destroyed after five unpaused seconds.
 */
using UnityEngine;

public class dummy_explosion_script : MonoBehaviour {
	
	bool done;
	float time1;
	void Start () 
	{
		
	}
	
	
	void Update () 
	{
		 if(FirstAnimatorScript.Game_Pause ==true)
            return;
		// After a collision, done is true, so this timeout no longer applies and the two-second
		// delayed Destroy removes the object instead.
		if(time1>5f && done == false) 
		{
			Destroy(this.gameObject);
		}
		
		time1 += Time.deltaTime;
	}
	
	void OnCollisionEnter(Collision collision)
	{
		
		if(!done) 
		{
			ContactPoint contact = collision.contacts[0];
	        Vector3 pos = contact.point;
	        // Turns the effect's up axis onto the surface normal so it faces out of the hit
	        // surface.
	        Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
	
			GameObject particle= Instantiate(Resources.Load("Evtera_resources/explosion_changed"), pos, rot) as GameObject;
      		Destroy(particle,2f);
			
			Destroy(this.gameObject,2f);
			done = true;
		}
	}
}
