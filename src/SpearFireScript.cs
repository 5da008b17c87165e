using UnityEngine;

// The hand-thrown spear's trigger: aimchangescript keeps directionfromC on the aim point; the fire key (C) has
// SpearScript throw a spear from its launch position there, one every fireRate seconds, and when a spear lands
// (SpearThrowScript raises machinefire) the spear's damage goes to what it hit.
[System.Serializable]
public class SpearFireScript : MonoBehaviour
{
	public Vector3 directionfromC;
	public SpearScript spearScript;
	public float fireRate = 1f;
	private float nextFireTime;

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.C) && Time.time >= nextFireTime && spearScript.arrowCount > 0)
		{
			nextFireTime = Time.time + fireRate;
			SpearScript.pos = directionfromC;
			SpearScript.startPos = spearScript.launchPosition.transform.position;
			spearScript.StartCoroutine(spearScript.Fire());
		}
		if (SpearThrowScript.machinefire)
		{
			SpearThrowScript.machinefire = false;
			RaycastHit hit = SpearThrowScript.hit;
			if (hit.collider != null)
				hit.collider.SendMessageUpwards("ApplyDamage", new damagePar(gunconfiguration.Damage_Sp, (directionfromC - spearScript.launchPosition.transform.position).normalized, 1f), SendMessageOptions.DontRequireReceiver);
		}
	}
}
