using UnityEngine;

// The animation of a soldier run by script_check_waypoint: each frame it hands the soldier's
// patrol, chase and combat states to its animator.
public class animation_control : MonoBehaviour
{
	private Animator anim;
	private script_check_waypoint soldier;

	void Start ()
	{
		anim = GetComponent<Animator>();
		soldier = GetComponent<script_check_waypoint>();
	}

	void Update ()
	{
		anim.SetBool("patrol", soldier.patrol_enable);
		anim.SetBool("chase", soldier.chase_enable);
		anim.SetBool("combat", soldier.combat_enable);
	}
}
