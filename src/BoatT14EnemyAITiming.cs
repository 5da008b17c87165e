using UnityEngine;

// The animator of a soldier on a boat or on the elephant's howdah: it fires back once its boat or
// elephant has been hit (soldier_attack, from the controller) and stands down when the player
// ducks (soldier_idle). In the firing pose its bow shoots every shot_time seconds. Its damage
// receiver sets is_hit and died and tells the controller (controller on the elephant level,
// boatController elsewhere) that a soldier was hit.
public class BoatT14EnemyAITiming : MonoBehaviour
{
	public Animator anim;
	public AnimatorStateInfo currentBaseState;
	public int fire_stand_state = Animator.StringToHash("Base Layer.StandingFire");
	public BoatT14Controller boatController;
	public ElephantController controller;
	public bool died;
	public bool is_hit;
	public bool soldier_attack;
	public bool soldier_idle;
	public float shot_time = 3f;

	private Enemyt14Firing gunner;
	private bool attacking;
	private float time;

	void Start ()
	{
		anim = GetComponent<Animator>();
		boatController = GetComponentInParent<BoatT14Controller>();
		controller = GetComponentInParent<ElephantController>();
		gunner = GetComponentInChildren<Enemyt14Firing>();
	}

	public void changeValueOfIsShoot (bool value)
	{
		anim.SetBool("isShot", value);
	}

	void Update ()
	{
		currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
		if (died)
		{
			gunner.Fire = false;
			anim.SetBool("death", true);
			return;
		}
		anim.SetBool("hit", is_hit);
		is_hit = false;
		if (soldier_attack)
		{
			soldier_attack = false;
			attacking = true;
		}
		if (soldier_idle)
		{
			soldier_idle = false;
			attacking = false;
		}
		anim.SetBool("fire_stand", attacking);
		gunner.Fire = attacking;
		time += Time.deltaTime;
		if (attacking && time >= shot_time)
		{
			time = 0;
			gunner.canshoot = true;
		}
	}
}
