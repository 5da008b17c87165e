/*
 * Every frame casts an unbounded ray from the object's position along its forward axis and stores
 * the result, which GetHitInfo returns to callers.
 */
using UnityEngine;

[System.Serializable]
public class PerFrameRaycast : MonoBehaviour {
	private RaycastHit hitInfo;
	private Transform tr;
	public PerFrameRaycast() {
	}
	public virtual void Awake() =>         tr = transform;
	public virtual void Update() {
		var emptyHit = default(RaycastHit);
		hitInfo = emptyHit;
		Physics.Raycast(tr.position, tr.forward, out hitInfo);
	}
	public virtual RaycastHit GetHitInfo() =>         hitInfo;
}
