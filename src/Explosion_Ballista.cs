/*
 * Polls the static explosion flag on BallistaArrowScript and, once per explosion, computes a
 * falloff damage value for catapult or player objects near this transform. Clearing the flag after
 * applydamage keeps the same explosion from being handled twice.
 */
using UnityEngine;
using ExitGames.Client.Photon;

[System.Serializable]
	public class Explosion_Ballista : MonoBehaviour {
	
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
		// 256 is the bitmask for physics layer 8, so OverlapSphere only returns colliders on that
		// layer.
		mask = 256;
		// Start needs mortar set to an object carrying MortarFire.
		mortarFire = (MortarFire)mortar.GetComponent(typeof(MortarFire));
	}
	public virtual void Update (){
		
	if (BallistaArrowScript.isExplosion)
		{
		Debug.Log("damage = "+BallistaArrowScript.Damage);
		damage = (int)(BallistaArrowScript.Damage);
		applydamage();
		BallistaArrowScript.isExplosion=false;
		}
		
	}
	public virtual void applydamage (){
		Debug.Log("applydamage called here****");
		isDamageApplied = false;
		Collider[] hitColliders;
		Quaternion rot = Quaternion.FromToRotation(Vector3.up, transform.position);
		Vector3 pos = transform.position;
		hitColliders = Physics.OverlapSphere(pos, range, mask);
		foreach (Collider col in hitColliders)
		{
			Debug.Log("collider name"+col.GetComponent<Collider>().transform.root.name);
			Transform root = col.GetComponent<Collider>().transform.root;
			// Only colliders whose root is tagged catapult or Player are considered.
			if(col.GetComponent<Collider>().transform.root.tag=="catapult" || col.GetComponent<Collider>().transform.root.tag=="Player" ) 
			{
			Vector3 explosionCenter = col.GetComponent<Collider>().bounds.center;
			Vector3 dir = (explosionCenter-pos).normalized;
			// Distance is measured on the ground plane only, so height differences are ignored.
			float distance = Vector2.Distance(  new Vector2( pos.x,pos.z),new Vector2(explosionCenter.x,explosionCenter.z) );
			// With range 3, targets more than 1.5 units away horizontally get half damage, e.g. 40
			// becomes 20.
			if(distance<=range/2)
			damage = damage;
			else
			damage/=2;
			Debug.Log("Applying damage"+damage);
			}
			
		}
	   
	}
	void Main () {}
}
