/*
 * Polls the mortar's MortarFire each frame; once isExplosion is set, it stores this position in
 * spearPos and raises both receivers' static fireBack flags, then clears isExplosion.
 */
using UnityEngine;

[System.Serializable]
public class SpearExplosion : MonoBehaviour
{
	[System.NonSerialized]
	public static Vector3 spearPos = new Vector3 ();

	private MortarFire mortarFire;
	public Transform mortar;

	public virtual void  Start ( )   
	{
		mortarFire = (MortarFire)mortar.GetComponent (typeof(MortarFire));
	}

	public virtual void  Update ( )   
	{
		if (mortarFire.isExplosion) {
			applydamage ();
			mortarFire.isExplosion = false;
		}
	}
	
	public virtual void  applydamage ( )   
	{
		spearPos = transform.position;
		DamageReceiverBoatGuard.fireBack = true;
		KnightDamageReceiver.fireBack = true;
	}
}
