using UnityEngine;

// The animator of a horseman bot in a match: its gun sets fire when it shoots from the idle
// state and its damage receiver sets hit; each is handed on to the animator once. The gun reads
// back the state playing.
public class MultiHorse : MonoBehaviour
{
	public bool hit;
	public bool fire;
	public AnimatorStateInfo currentBaseState;
	public int idleState = Animator.StringToHash("Base Layer.Idle");

	private Animator anim;

	void Start ()
	{
		anim = GetComponent<Animator>();
	}

	void Update ()
	{
		currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
		anim.SetBool("hit", hit);
		anim.SetBool("fire", fire);
		hit = false;
		fire = false;
	}
}
