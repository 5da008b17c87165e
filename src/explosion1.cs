/*
 * Moves a projectile toward destination and detonates it in one of three cases: once it is near
 * the point a forward ray found, on entering a collider named EnemyHeli, or on a physical
 * collision. The yes flag gates forward probing, and the no flag makes trigger and ray detonation
 * happen once. Each blast spawns the expload effect, sends distance-scaled ApplyDamage to nearby
 * layer-9 roots and destroys the projectile.
 */
using UnityEngine;


[System.Serializable]
public class explosion1 : MonoBehaviour {
	public GameObject expload;
	public int mask;
	public int damage;
	public AudioClip flysound;
	public AudioClip explosions;
	public float power;
	private Vector3 hitPoint;
	private float distance;
	private bool yes;
	private bool no;
	public Vector3 destination;
	public explosion1() {
	}
	public virtual void Start() {
		// Blast overlap spheres test layer 9 only.
		mask = 1 << 9;
		// Removes the projectile after 15 seconds if it never detonates.
		Destroy(gameObject, 15F);
		if (
			SettingsLanlerio.isSound)
			playsound();
		power = 100000;
		yes = true;
		no = true;
		transform.LookAt(destination);
	}
	public virtual void Update() {
		transform.position = Vector3.MoveTowards(transform.position, destination, Time.deltaTime * 30);
		var hit = default(RaycastHit);
		if (yes) {
			// A hit within 800 units locks hitPoint and stops probing; a miss keeps the
			// destination 100 units ahead.
			if (Physics.Raycast(transform.position, transform.forward, out hit, 800F)) {
				hitPoint = hit.point;
				yes = false;
				destination = hitPoint;
			} else {
				destination = transform.position + transform.forward * 100;
			}
		}
		var distance = (hitPoint - transform.position).magnitude;
		// Near the locked point, a short ray that still hits something triggers detonation; with
		// nothing ahead, probing resumes.
		if (distance < 0.5F && Physics.Raycast(transform.position, transform.forward, out hit, 0.5F)) {
			if (no) {
				applydamage();
			}
		} else if (distance < 0.5F) {
			yes = true;
		}
	}
	public virtual void OnTriggerEnter(Collider hit) {
		if (((Component) hit.GetComponent<Collider>()).name.Equals("EnemyHeli") && no) {
			applydamage();
		}
	}
	public virtual void applydamage() {
		// Cleared first so later Update or trigger calls cannot detonate again.
		no = false;
		var hitRotation = Quaternion.FromToRotation(Vector3.up, transform.position);
		var hitTransformPosition = transform.position;
		var newGo = ((GameObject) Instantiate(expload, hitTransformPosition, hitRotation)) as GameObject;
		Destroy(newGo.gameObject, 3);
		var cols = Physics.OverlapSphere(hitTransformPosition, 5, mask);
		foreach (var col in cols) {
			// Only roots with a Rigidbody, reached through colliders tagged blood or named
			// EnemyHeli, are damaged.
			if (((Component) ((Component) col.GetComponent<Collider>()).transform.root).GetComponent<Rigidbody>() != null && (((Component) col.GetComponent<Collider>()).gameObject.tag == "blood" || col.GetComponent<Collider>().name.Equals("EnemyHeli"))) {
				var target = ((Component) ((Component) col.GetComponent<Collider>()).transform.root).GetComponent<Rigidbody>().position + new Vector3(0, 1, 0);
				var targetVec = (target - hitTransformPosition).normalized;
				// Damage drops by 20 per unit of distance to a point one unit above the root's
				// Rigidbody, truncated to int: damage 100 at 3 units gives 40.
				var hitDamage = (int) (damage - 20 * (hitTransformPosition - target).magnitude);
				var par = new damagePar(hitDamage, targetVec, 3);
				// An EnemyHeli root gets the bare int and others get the damagePar;
				// DontRequireReceiver avoids errors when nothing handles ApplyDamage.
				if (((Component) ((Component) col.GetComponent<Collider>()).transform.root).gameObject.name.Equals("EnemyHeli")) {
					((Component) ((Component) col.GetComponent<Collider>()).transform.root).gameObject.SendMessage("ApplyDamage", hitDamage, SendMessageOptions.DontRequireReceiver);
				} else {
					((Component) ((Component) col.GetComponent<Collider>()).transform.root).gameObject.SendMessageUpwards("ApplyDamage", par, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		Destroy(((Component) transform).gameObject);
	}
	public virtual void OnCollisionEnter(Collision collision) {
		// Detonates at the first contact, orienting the effect along its normal.
		var contact = collision.contacts[0];
		explosionsound();
		var hitRotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
		var hitPoint = contact.point;
		var newGo = ((GameObject) Instantiate(expload, hitPoint, hitRotation)) as GameObject;
		Destroy(newGo.gameObject, 3);
		var cols = Physics.OverlapSphere(hitPoint, 5, mask);
		foreach (var col in cols) {
			Debug.Log("hit.collider ======== " + ((Component) col.GetComponent<Collider>()).gameObject.tag + "  " + cols.Length);
			// Here only blood-tagged colliders qualify, and an EnemyHeli root is sent zero damage.
			if (((Component) ((Component) col.GetComponent<Collider>()).transform.root).GetComponent<Rigidbody>() != null && ((Component) col.GetComponent<Collider>()).gameObject.tag == "blood") {
				var target = ((Component) ((Component) col.GetComponent<Collider>()).transform.root).GetComponent<Rigidbody>().position + new Vector3(0, 1, 0);
				var targetVec = (target - hitPoint).normalized;
				var hitDamage = (int) (damage - 20 * (hitPoint - target).magnitude);
				var par = new damagePar(hitDamage, targetVec, 3);
				if (((Component) ((Component) col.GetComponent<Collider>()).transform.root).gameObject.name.Equals("EnemyHeli")) {
					((Component) ((Component) col.GetComponent<Collider>()).transform.root).gameObject.SendMessage("ApplyDamage", 0, SendMessageOptions.DontRequireReceiver);
				} else {
					((Component) ((Component) col.GetComponent<Collider>()).transform.root).gameObject.SendMessageUpwards("ApplyDamage", par, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		Destroy(((Component) transform).gameObject);
	}
	public virtual void explosionsound() =>         ((Component) this).GetComponent<AudioSource>().PlayOneShot(explosions);
	public virtual void playsound() =>         ((Component) this).GetComponent<AudioSource>().PlayOneShot(flysound);
}
