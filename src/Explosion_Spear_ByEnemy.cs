/*
 * Watches the linked MortarFire for an explosion, then sends ApplyDamage, with distance falloff,
 * to one rigidbody-rooted target inside a 3-unit sphere. Update reads the mortar's damage, runs
 * applydamage and clears the mortar's isExplosion flag, so each explosion is processed once.
 */
using UnityEngine;
using ExitGames.Client.Photon;

[System.Serializable]
	public class Explosion_Spear_ByEnemy : MonoBehaviour {
	
	public int mask;
	public int damage ;
	public AudioClip flysound;
	public AudioClip explosions;
	private Vector3 hitPoint;
	private float range;
	private MortarFire mortarFire;
	public Transform mortar;
	public bool isDamageApplied=false;
	
	public virtual void Start (){
		isDamageApplied=false;
		range = (float)3.0f;
		// 256 selects physics layer 8 as the only layer OverlapSphere reports.
		mask = 256;
		mortarFire = (MortarFire)mortar.GetComponent(typeof(MortarFire));
	}
	public virtual void Update (){
		
	if (mortarFire.isExplosion)
		{
		Debug.Log("damage = "+mortarFire.damage);
		damage = (int)(mortarFire.damage);
		applydamage();
		mortarFire.isExplosion=false;
		}
		
	}
	public virtual void applydamage (){
		isDamageApplied = false;
		Collider[] hitColliders;
		Quaternion rot = Quaternion.FromToRotation(Vector3.up, transform.position);
		Vector3 pos = transform.position;
		hitColliders = Physics.OverlapSphere(pos, range, mask);
		foreach (Collider col in hitColliders)
		{
			Transform root = col.GetComponent<Collider>().transform.root;
			// isDamageApplied limits each explosion to one target: the first untagged collider
			// whose root has a Rigidbody.
			if (root.GetComponent<Rigidbody>() && col.GetComponent<Collider>().gameObject.tag=="Untagged" && !isDamageApplied)
			{
			Vector3 explosionCenter = col.GetComponent<Collider>().bounds.center;
			Vector3 dir = (explosionCenter-pos).normalized;
			float distance = Vector2.Distance(  new Vector2( pos.x,pos.z),new Vector2(explosionCenter.x,explosionCenter.z) );
			// Targets farther than half the range (1.5 units on the XZ plane) receive half damage,
			// e.g. 30 becomes 15.
			if(distance<=range/2)
			damage = damage;
			else
			damage/=2;
			Debug.Log("Applying damage");
			// The message travels from the target root up its parent chain, and
			// DontRequireReceiver keeps a missing handler from logging an error.
			root.gameObject.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			isDamageApplied=true;
			}
			
		}
	   
	}
	void Main () {}
}
