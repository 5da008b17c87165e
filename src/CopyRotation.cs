/*
 * Every LateUpdate, copies sourceRotation's world rotation, then adds addLocalRotation as a local
 * Euler offset in degrees.
 */
using UnityEngine;
using System;

[Serializable]
public partial class CopyRotation : MonoBehaviour {
	
	public Transform sourceRotation=null;
	
	public Vector3 addLocalRotation = Vector3.zero;
	
	public virtual void LateUpdate() {
		transform.rotation = sourceRotation.rotation;
		transform.localRotation *= Quaternion.Euler(addLocalRotation);
	
	
}
}
