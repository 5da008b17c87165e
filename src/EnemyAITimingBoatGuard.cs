using UnityEngine;

// The animator of an archer guarding a boat: it stands in its firing pose and lets its bow shoot
// every shot_time seconds (dummyTime counts up to it) until it dies; a hit plays the hit
// animation. Its damage receiver sets is_hit and died and asks the boat to fire back through
// boatController.
public class EnemyAITimingBoatGuard : MonoBehaviour
{
	public Animator anim;
	public AnimatorStateInfo currentBaseState;
	public int fire_stand_state = Animator.StringToHash("Base Layer.StandingFire");
	public BoatT14Controller boatController;
	public bool died;
	public bool is_hit;
	public float shot_time = 3f;
	public float dummyTime;

	private EnemyGunsConfigBoatGuard gunner;

	void Start ()
	{
		anim = GetComponent<Animator>();
		boatController = GetComponentInParent<BoatT14Controller>();
		gunner = GetComponentInChildren<EnemyGunsConfigBoatGuard>();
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
		anim.SetBool("fire_stand", true);
		gunner.Fire = true;
		dummyTime += Time.deltaTime;
		if (dummyTime >= shot_time)
		{
			dummyTime = 0;
			gunner.canshoot = true;
		}
	}
}
