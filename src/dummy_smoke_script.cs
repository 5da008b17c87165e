/*
 * Spawns a smoke particle prefab named smoke and destroys this object. The smoke appears either
 * where the object first hits something or, after ten unpaused seconds without a hit, at the
 * position recorded in Start.
 */
using UnityEngine;

public class dummy_smoke_script : MonoBehaviour {
	
	bool done;
	float time1;
	Vector3 emergency;
	
	void Start () {
		// Captured in Start so the timeout smoke appears at the spawn point, not wherever the
		// object has moved to.
		emergency = transform.position;
	}
	
	
	void Update () 
	{
		 if(FirstAnimatorScript.Game_Pause ==true)
            return;
		if(!done ) 
		{
			if(time1 > 10f)
			{
				Object particle= Instantiate(Resources.Load("Evtera_resources/dummy_smoke_particle"), emergency, Quaternion.identity);
				particle.name = "smoke";
				Destroy(this.gameObject);
			}
			time1 += Time.deltaTime;
		}
	
	}
	
	
	void OnCollisionEnter(Collision collision)
	{
		
		if(!done) 
		{
			
			ContactPoint contact = collision.contacts[0];
	        Vector3 pos = contact.point;
	        Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
			
			// Lowers the spawn point by 4 units. For example, a hit at y = 10 spawns smoke at y =
			// 6.
			pos -= new Vector3(0f,4f,0f);
		
			GameObject particle= Instantiate(Resources.Load("Evtera_resources/dummy_smoke_particle"), pos, rot) as GameObject;
      		particle.name = "smoke";
			Destroy(this.gameObject);
			done = true;
		}
	}
}
