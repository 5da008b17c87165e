/*
 * Moves the camera toward a point above and behind a player bone once the player dies or wins, and
 * keeps it looking at that bone. Start finds the player and the target by hierarchy path, and
 * picks a spine bone instead of the neck in catapult state.
 */
using UnityEngine;

public class CameraOnDie : MonoBehaviour
{
	private float Height;

	private float distance;

	private Transform target;

	private Transform player;

	private int count;

	private ShooterGameCamera shootcamera;

	private bool sign;

	private void Start()
	{
		shootcamera = GetComponent<ShooterGameCamera> ();
		player = GameObject.Find ("hide idle2").transform;
		target = GameObject.Find ("hide idle2/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck").transform;
		if (shootcamera.catapult_state) {
			target = GameObject.Find ("hide idle2/Bip001/Bip001 Pelvis/Bip001 Spine").transform;
		}
		distance = 3f;
		Height = 1f;
	}

	public void assign()
	{
		Vector3 target_to_player = transform.position - player.position;
		// A positive y in the cross product puts the camera on one side of the player's forward
		// axis, and sign records which side.
		if (Vector3.Cross(player.forward,target_to_player).y>0f) {
			sign = true;
		} else {
			sign = false;
		}
	}

	private void Update()
	{
		if (FirstAnimatorScript.dievar || FirstAnimatorScript.won) {
			// The count freezes the camera after 175 frames. Only the first 7 frames lerp toward
			// the aim point, and the count resets once neither flag is set.
			if (count > 175) {
				return;
			}
			count++;
			if (count < 8) {
				Vector3 aimdown = target.position + Vector3.up * 1.5f - player.forward * 3f;
				Debug.DrawLine (transform.position, aimdown, Color.red, 5f);
				transform.position = Vector3.Lerp (transform.position, aimdown, Time.deltaTime * 5f);
			}
			transform.LookAt (target);
		} else {
			count = 0;
		}
	}
}
